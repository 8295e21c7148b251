/*
 * When OnTouchUp is called, passes a settings-button click to the UIManager of the MainMenuManager
 * found in Start.
 */
using UnityEngine;

public class SettingButtonScript : MonoBehaviour
{
    private MainMenuManager manager;

    private void Start()
    {
        // Resolved once in Start, so OnTouchUp must not run before Start.
        manager = GameObject.FindGameObjectWithTag("MainMenuObj").GetComponent<MainMenuManager>();
    }

    private void OnTouchUp()
    {
        manager.UIManager.ClickSettingBtn();
    }
}
