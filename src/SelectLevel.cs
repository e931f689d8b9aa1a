/*
 * Runs the level selection screen: it tracks the highlighted level, refreshes its images, button
 * tint, locks and objective text, and launches the chosen level. On the first visit Start saves
 * the starting unlocked count, copies the saved count into GameConstants.levelUnlockedNo, then
 * highlights level 1. Play compares the highlighted level with that count and either shows the
 * lock dialog or saves the number under "level" and loads one of three scenes. While ads are not
 * removed, enabling the screen shows the banner and an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour
{
    public Sprite[] LevelImages;
    public Sprite[] images2;
    public Image[] levelButtons; //levelbutton1,levelbutton2
    public Image[] locksPerLevelButton;
    public Image mainImage;
    public Image lockImage;
    public Image levelNumber;
    public GameObject lockDialouge;

    public GameObject loading;

    /// <summary>
    /// Level that Play acts on; every refresh sets it equal to currentSelectedLevel.
    /// </summary>
    private int LevelNo;


    /// <summary>
    /// 1-based; each array lookup by this field subtracts one.
    /// </summary>
    private int currentSelectedLevel = 1;

    public Text objectiveText;

    public AudioSource asCLick;



    void OnEnable()
    {


        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
        {
             MoPubAds.hideBanner(false);
             MoPubAds.showAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
        }
    }
    // Use this for initialization
    void Start()
    {
        // 0 means the key was never saved, so the starting count from GameConfigurations is stored
        // first.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", GameConfigurations.UnlockedLevelsAtStart);
            GameConstants.levelUnlockedNo = PlayerPrefs.GetInt("UnlockedLevel");
        }
        else
        {
            GameConstants.levelUnlockedNo = PlayerPrefs.GetInt("UnlockedLevel");
        }
        // Also plays the click sound once at start; the images are refreshed by both this call and
        // the next.
        SelectGameLevel(1);
        UpdateLevelImages();

    }



    public void SelectGameLevel(int level)
    {
        currentSelectedLevel = level;
        asCLick.Play();
        LevelNo = currentSelectedLevel;
        UpdateLevelImages();
    }

    void disableLocksForUnlockedLevels()
    {
        // Locks are only hidden here, never shown: with 3 levels unlocked, the locks at indexes 0
        // to 2 are hidden.
        for (int i = 0; i < GameConstants.levelUnlockedNo; i++)
        {
            locksPerLevelButton [i].gameObject.SetActive(false);
        }
    }

    public void PlayButtonAction()
    {
        asCLick.Play();
        // Levels unlock in order, so picking level 4 with 3 unlocked opens the lock dialog.
        if (LevelNo > GameConstants.levelUnlockedNo)
        {
            lockDialouge.SetActive(true);
            Debug.Log("Inside Lock" + levelNumber);
        }
        else
        {
            
            loading.SetActive(true);
            PlayerPrefs.SetInt("level", LevelNo);
            PlayerPrefs.Save();
            // Levels 1, 4 and 7 load TruckScene; 2, 5, 8 and 10 load GarbageScene; 3, 6 and 9 load
            // Construction. Any other number is saved and shows loading, but no scene loads.
            switch (PlayerPrefs.GetInt("level"))
            {
                case 1:
                case 4:
                case 7:
                    Application.LoadLevel("TruckScene");

                    break;

                case 2:
                case 5:
                case 8:
                case 10:
                    Application.LoadLevel("GarbageScene");
                    break;

                case 3:
                case 6:
                case 9:
                    Application.LoadLevel("Construction");
                    break;
            }
            Debug.Log("Outside Lock");
        }
    }



    public void backButtonAction()
    {
        asCLick.Play();
        Application.LoadLevel("MainMenu");
    }

    void UpdateLevelImages() //intially currentSelectedLevel is 1.
    {
        Debug.Log("updating images number:" + currentSelectedLevel);
        LevelNo = currentSelectedLevel;
        // Empty sprite arrays skip the swaps, but levelButtons is indexed unchecked, so it needs
        // an entry for every selectable level.
        if (LevelImages.Length > 0)
        {
            mainImage.sprite = LevelImages [currentSelectedLevel - 1]; //assigns new image to the existing one-image of mainscreen
        }
        if (images2.Length > 0)
        {
            levelNumber.sprite = images2 [currentSelectedLevel - 1];
        }
        if (lockImage != null)
        {
            lockImage.gameObject.SetActive(true);
        }

        // All buttons go white first, so only the highlighted one stays gray.
        foreach (Image button in levelButtons)
        {
            button.color = Color.white;
        }
        levelButtons [currentSelectedLevel - 1].color = Color.gray;

        disableLocksForUnlockedLevels();

        if (objectiveText != null)
        {
            ObjectiveTextUpdateAccordingToLevel();
        }
    }

    public void LeftButton()
    {
        asCLick.Play();
        // Stops at level 1.
        if (currentSelectedLevel > 1)
        {
            currentSelectedLevel--;
        }
        UpdateLevelImages();
    }

    public void RightButton()
    {
        asCLick.Play();
        // The LevelImages length is the highest selectable level: with 10 sprites, Right stops at
        // 10.
        if (currentSelectedLevel < LevelImages.Length)
        {
            currentSelectedLevel++;
        }
        UpdateLevelImages();
    }

    public void LockedOkButton()
    {
        asCLick.Play();
        lockDialouge.SetActive(false);
    }

    /// <summary>
    /// Loads by build index, unlike the name-based loads in PlayButtonAction.
    /// </summary>
    public void LoadLevel(int num)
    {
        Application.LoadLevel(num);
    }

    public void ObjectiveTextUpdateAccordingToLevel()
    {
        // Levels 9 and 10 share a text; other numbers leave the text unchanged.
        switch (currentSelectedLevel)
        {
            case 1:
                objectiveText.text = "-Park Drill";
                break;

            case 2:
                objectiveText.text = "-Park Drill \n-Drill 1 Stone";
                break;

            case 3:
                objectiveText.text = "-Park Crusher \n-Drill 3 Stone";
                break;

            case 4:
                objectiveText.text = "-Park Crusher \n-Drill 5 Stone";
                break;

            case 5:
                objectiveText.text = "-Use Crane \n Place Block";
                break;

            case 6:
                objectiveText.text = "-Use Truck \n Deliver Block";
                break;

            case 7:
                objectiveText.text = "-Use Crane \n Lift Blocks \n Transport Block";
                break;

            case 8:
                objectiveText.text = "-Use bulldozer";
                break;

            case 9:
                objectiveText.text = "-Use Roller";
                break;

            case 10:
                objectiveText.text = "-Use Roller";
                break;
        }
    }
}
