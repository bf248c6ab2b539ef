/*
 * Runs the demo end screen. On Start it registers for UI input, plays its background music and
 * shows the menu, and every UI input action is then forwarded to the menu. OnDisable unregisters
 * the listener and tears the menu down.
 */
using UnityEngine;
using CatQuest.Data;


public class DemoEndScene : MonoBehaviour, IUIInputListener
{
    #region Instance data

    [SerializeField] SoundData bgm;

    #endregion


    #region Scene references

    [Header("[ Menu ]")]
    [SerializeField] DemoEndSceneMenu menu;

    #endregion


    #region Unity lifecycle

    void Start()
    {
        Contexts.sharedInstance.gUI.gUIBaseEntity.AddUIInputListener(this);
        
        Contexts.sharedInstance.audio.CreateBGM(bgm);

        menu.Initialize();
        menu.Show();
    }

    void OnDisable()
    {
        Contexts.sharedInstance.gUI.gUIBaseEntity.RemoveUIInputListener(this);
        menu.TearDown();
    }

    #endregion
    
    #region Input handlers

    public void OnUIInput(GUIEntity entity, int playerID, UIInputActions action)
    {
        menu.HandleInput(playerID, action);
    }

    void OnDestroy()
    {   
        // lost incase unfocus BUG issue 
        foreach (var inputEntity in Contexts.sharedInstance.input.GetEntities(InputMatcher.InputAction))
        {
            inputEntity.Destroy();
        }
    }

    #endregion
}
