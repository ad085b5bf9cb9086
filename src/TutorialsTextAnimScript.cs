/*
 * Steps through tutorial pages one image at a time and types each page's text letter by letter. On
 * the last page it swaps the next button for the continue button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TutorialsTextAnimScript : MonoBehaviour
{
    public TextMeshProUGUI tutorialsText;
    public Button next;
    public Button ContinueBtn;
    public Button Skip;
    public string[] text;
    /// <summary>
    /// Index of the shown page, starting at 0. ShowNextTutorial must stop being called once it
    /// reaches maxCount - 1.
    /// </summary>
    int buttonsCount;
    public int maxCount;
    public Image[] TutorialsImage;

    public void ShowNextTutorial()
    {
        TutorialsImage[buttonsCount].gameObject.SetActive(false);
        buttonsCount++;
        TutorialsImage[buttonsCount].gameObject.SetActive(true);
        // Stopping by name cancels an unfinished typing run so two coroutines never write the text
        // at once. This works only because SetTutorialsText starts the coroutine by the same
        // string.
        StopCoroutine("loadLetter");
        SetTutorialsText(text[buttonsCount]);

        if (buttonsCount == maxCount - 1)
        {
            next.gameObject.SetActive(false);
            ContinueBtn.gameObject.SetActive(true);
        }


    }
    public void SkipTutorials()
    {
        ContinueBtn.onClick.Invoke();
    }

    public void SetTutorialsText(string text)
    {
        StartCoroutine("loadLetter",text);
    }
    IEnumerator loadLetter(string sentence)
    {
        tutorialsText.text=string.Empty;
        foreach(char letter in sentence.ToCharArray())
        {
            tutorialsText.text += letter;
            yield return new WaitForSeconds(0.04f);
        }
        tutorialsText.text = sentence;
        yield return null;

    }
}
