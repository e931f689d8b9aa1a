/*
 * Switches among the main menu, level selection and gameplay by toggling their root objects. It
 * rebuilds gameplay from a template on reset, and listens to static pause and game-over events for
 * reset and menu navigation.
 */
using System;
using UnityEngine;

public class SceneManager : MonoBehaviour {

    public  GameObject MainMenu;
    public  GameObject LevelSelection;
    public  GameObject GamePlay;
    public  UnityEngine.Object GamePlayObject;
    public  GameObject PlowTruck;
    public  GameObject OilTanker;
    public  Environment env;

    void Start()
    {
        LoadMainMenu();
        // Pause's menu event leads to the main menu, while game-over's leads to level selection.
        PauseDialouge.resetGameEvent += resetGameScene;
        PauseDialouge.MainMenuEvent += LoadMainMenu;

        GameOverDialouge.resetGameEvent += resetGameScene;
        GameOverDialouge.MainMenuEvent += LoadLevelSelection;
    }
    /// <summary>
    /// Unsubscribing stops the static events from calling into this destroyed instance.
    /// </summary>
    void OnDestroy()
    {
        PauseDialouge.resetGameEvent -= resetGameScene;
        PauseDialouge.MainMenuEvent -= LoadMainMenu;

        GameOverDialouge.resetGameEvent -= resetGameScene;
        GameOverDialouge.MainMenuEvent -= LoadLevelSelection;
    }
    void Update()
    {
    }


    public  void resetGameScene()
    {
        // Gameplay is thrown away and cloned fresh from GamePlayObject, which must be a GameObject
        // for the cast to succeed.
        Destroy(this.GamePlay);
        GamePlay = (GameObject)Instantiate(GamePlayObject);
        env.SetEnvoinmentAccordingToLevel();
        GamePlay.SetActive(true);
        // Level 1 enables the plow truck and level 2 the oil tanker. Any other level enables
        // neither.
        if (PlayerPrefs.GetInt("level") == 1)
        {
            PlowTruck.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("level") == 2)
        {
            OilTanker.SetActive(true);
        }
    }

    public void LoadMainMenu()
    {
        MainMenu.SetActive(true);
        LevelSelection.SetActive(false);
        GamePlay.SetActive(false);
    }
    public void LoadLevelSelection()
    {
        MainMenu.SetActive(false);
        LevelSelection.SetActive(true);
        GamePlay.SetActive(false);
    }

    public void LoadGamePlay()
    {

        MainMenu.SetActive(false);
        LevelSelection.SetActive(false);
        resetGameScene();
    }
}
