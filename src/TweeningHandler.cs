/*
 * Plays DOTweenAnimation components on other objects through a static instance set on Start.
 */
using UnityEngine;
using DG.Tweening;

public class TweeningHandler : MonoBehaviour {

    public static TweeningHandler tweeningInstance;

    void Start() {
        tweeningInstance = this;
    }

    public void PlayTween(GameObject currentGameObject) {

        // CreateTween builds the tween before DOPlay starts it. The target must carry a
        // DOTweenAnimation.
        currentGameObject.GetComponent<DOTweenAnimation>().CreateTween();
        currentGameObject.GetComponent<DOTweenAnimation>().DOPlay();
    }

    public void PlayBackwardTween(GameObject currentGameObject) {

        // Reverses the tween already built on the object without creating a new one.
        currentGameObject.GetComponent<DOTweenAnimation>().DOPlayBackwards();
    }
}
