/*
 * Runs a character shop that shows one character object at a time, indexed by chIndex, with its
 * price taken from the matching slot of prices. Next and Back move the index and refresh the lock
 * icon, buy button, price panel and play button. Ownership is stored in PlayerPrefs under "car"
 * plus the index, and CharacterPref is set whenever the shown character is owned. Buy deducts the
 * price and records ownership, and Play opens level selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class CharacterSelection : MonoBehaviour
{
    public GameObject[] characters;
    public TextMeshProUGUI Cash, Price;
    public int[] prices;
    public Image lockImg;
    public Button buyBtn,PlayBtn, MoreCahBtn;
    public GameObject back, next;
    public GameObject PricePnl;
    public int chIndex;
    void Start()
    {
        chIndex=0;
for(int i=0; i <characters.Length;i++)
{
            characters[i].gameObject.SetActive(false);
}
// Index 0 starts shown with no lock, price or buy button, and is stored as the selected character.
characters[0].gameObject.SetActive(true);
        back.SetActive(false);
        lockImg.enabled=false;
        PricePnl.gameObject.SetActive(false);
    Cash.text=PlayerPrefsManager.CashPref.ToString();
        buyBtn.gameObject.SetActive(false);

        PlayerPrefsManager.CharacterPref = chIndex;

    }

    public void MoreCash()
    {
        try
        {
            // The 200 cash arrives after two seconds, but the button hides at once, so this works
            // once per screen load.
            StartCoroutine(giveReward(200));
            MoreCahBtn.gameObject.SetActive(false);
        }
        catch { }
    }
    IEnumerator giveReward(int c)
    {
        yield return new WaitForSeconds(2);
        PlayerPrefsManager.CashPref += c;
        Cash.text = PlayerPrefsManager.CashPref.ToString();
    }

    public void Next()
    {
        characters[chIndex].SetActive(false);
        chIndex++;
        lockImg.enabled =true ;
        // The buy button appears when the price fits the cash, e.g. a price of 500 with 800 cash
        // shows it. An owned character hides it again below.
        if(prices[chIndex]<= PlayerPrefsManager.CashPref)
        {
            buyBtn.gameObject.SetActive(true);
        }
        else
        {
            buyBtn.gameObject.SetActive(false);
        }
        Price.text = prices[chIndex].ToString();
        if (PlayerPrefs.GetInt("car" + chIndex) == 1)
        {
            PricePnl.gameObject.SetActive(false);
            PlayBtn.gameObject.SetActive(true);
            buyBtn.gameObject.SetActive(false);
            lockImg.enabled = false;
            PlayerPrefsManager.CharacterPref = chIndex;
        }
        else
        {
            PlayBtn.gameObject.SetActive(false);
            PricePnl.gameObject.SetActive(true);
        }
        next.SetActive(true);
        back.SetActive(true);
        characters[chIndex].SetActive(true);
        // The next arrow hides on the last character, so Next only runs while chIndex is below the
        // last index.
        if(chIndex== characters.Length-1)
        {
            next.SetActive(false);

        }
        
    }
    public void Back()
    {
        characters[chIndex].SetActive(false);
        chIndex--;
        lockImg.enabled = true;
        if (prices[chIndex] <= PlayerPrefsManager.CashPref)
        {
            buyBtn.gameObject.SetActive(true);
        }
        else
        {
            buyBtn.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("car" + chIndex) == 1)
        {
            PricePnl.gameObject.SetActive(false);
            PlayBtn.gameObject.SetActive(true);
            buyBtn.gameObject.SetActive(false);
            lockImg.enabled = false;
            PlayerPrefsManager.CharacterPref = chIndex;
        }
        else
        {
            PlayBtn.gameObject.SetActive(false);
            PricePnl.gameObject.SetActive(true);
        }
        characters[chIndex].SetActive(true);
        Price.text = prices[chIndex].ToString();
        back.SetActive(true);
        next.SetActive(true);
        // Index 0 overrides the checks above and is treated as owned, since this code never writes
        // "car0".
        if (chIndex == 0)
        {
            PricePnl.gameObject.SetActive(false );
            lockImg.enabled = false;
            back.gameObject.SetActive(false);
            buyBtn.gameObject.SetActive(false);
            PlayBtn.gameObject.SetActive(true);
            PlayerPrefsManager.CharacterPref = chIndex;

        }

    }
    public void Buy()
    {
        
        PlayBtn.gameObject.SetActive(true);
        PricePnl.gameObject.SetActive(false);
        buyBtn.gameObject.SetActive(false);
        lockImg.enabled = false;


        // Affordability is enforced only by buy button visibility, e.g. 800 cash minus 500 leaves
        // 300.
        PlayerPrefsManager.CashPref -= prices[chIndex];

        PlayerPrefsManager.CharacterPref = chIndex;
        PlayerPrefs.SetInt("car" + chIndex, 1);
    }
    public void Play()
    {
       
        SceneManager.LoadScene("LevelSelection");

    }
    public void BackLevel()
    {
        SceneManager.LoadScene("MainMenu");

    }
}
