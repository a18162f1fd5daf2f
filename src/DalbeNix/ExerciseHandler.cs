/*
 * Holds inspector-set numbers for one kind of exercise; the Range attributes only clamp the
 * sliders in the inspector, so values set from code are not held between 0 and 1.
 */
using DevPlayerControll;
using UnityEngine;
using UnityEngine.Events;

namespace DalbeNix
{
    public class ExerciseHandler : DevMonoBehaviour
    {
        [DevEditorToolbar("Preset Values")]
        public ExerciseTypeEnum exerciseType;
        [Range(0f, 1f)]
        public float weightLossWhileExercise;
        [Range(0f, 1f)]
        public float staminaSpendWhileExercise;
        public float levelIncrementWhileExercise;
        [Range(0f, 1f)]
        public float hungerIncrementAfterExercise;
        public float coinsGainAfterExercise;
    }
}
