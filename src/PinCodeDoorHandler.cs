/*
 * Drives a four-slot PIN pad: each entered digit is checked against the same-length start of
 * securityCode, and the slot at indexCounter gets the correct or wrong sprite before the counter
 * moves on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PinCodeDoorHandler : MonoBehaviour
{

    public string securityCode;
    public Text securityCodeTextBox;

    public List<Image> codeImages;
    public Sprite correctImage;
    public Sprite simapleImage;
    public Sprite wrongImage;
    public string trimedValue;

    /// <summary>
    /// Number of slots already marked; it rises with each entered digit, falls with each backspace
    /// and returns to 0 after a wrong input.
    /// </summary>
    public int indexCounter;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void EnterValue(string value)
    {        
        // Entry stops at four characters whatever the code's length.
        if (securityCodeTextBox.text.Length >= 4)
            return;

        securityCodeTextBox.text += value;

        // Compares only the typed prefix: for a code "4821", typing "48" is compared with "48" and
        // marked green; a following "5" gives "485" against "482" and is marked red.
        if (securityCodeTextBox.text.Length < securityCode.Length)
        {
           trimedValue = securityCode.Remove(securityCodeTextBox.text.Length);
        }
        else       
        {
            trimedValue = securityCode;          
        }
      

        if (trimedValue.Equals(securityCodeTextBox.text))
        {           
            SetGreenImage();
        }
        else
        {
            // A wrong digit is marked, then clears the text and all slots, so entry restarts from
            // the first slot.
            SetRedImage();
        }

    }

    public void BackSpace()
    {
        // Backspace works only while a slot is marked, and undoes one digit and one slot together.
        if (indexCounter > 0)
        {
            securityCodeTextBox.text = securityCodeTextBox.text.Remove(securityCodeTextBox.text.Length - 1);
            SetDefaultImage();
        }
        else { return; }
    }

    public void SetGreenImage()
    {
        codeImages[indexCounter].sprite = correctImage;
        indexCounter++;

        // Four correct slots mean the whole PIN was typed right; only a log marks it here.
        if (indexCounter == 4)
        {
            Debug.Log("Pin Code Complete");
        }
    }

    public void SetRedImage()
    {
        codeImages[indexCounter].sprite = correctImage;
        codeImages[indexCounter].sprite = wrongImage;
        indexCounter++;
        // The wrong mark shows for a second before entry restarts.
        Invoke("WrongInputResult", 1f);
    }

    public void SetDefaultImage()
    {
        indexCounter -= 1;
        codeImages[indexCounter].sprite= simapleImage;
    }

    public void WrongInputResult()
    {
        securityCodeTextBox.text = string.Empty;
        for (int i =0; i<codeImages.Count; i++)
        {
            codeImages[i].sprite= simapleImage;
        }

        indexCounter = 0;
    }

}
