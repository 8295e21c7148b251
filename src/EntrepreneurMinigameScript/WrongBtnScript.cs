/*
 * Handles a wrong-answer button in the accountant minigame: on a click or touch during
 * "InGameMode" with buttons enabled, it tints the sprite with tempCol and reports WrongAnswer to
 * the manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WrongBtnScript : MonoBehaviour
{
    AccountMinigameManager manager;
    bool isChosen;
    public Color tempCol;

    public bool IsChosen { get => isChosen; set => isChosen = value; }

    // Start is called before the first frame update
    void Start()
    {
        // Looked up once by tag, so an object tagged "AccountantMinigameManager" carrying that
        // component must exist when Start runs.
        manager = GameObject.FindGameObjectWithTag("AccountantMinigameManager").GetComponent<AccountMinigameManager>();
    }
    private void OnMouseDown()
    {
        // Mouse clicks count only on Windows players, WSA players and the Windows editor;
        // elsewhere only OnTouchDown can register the answer.
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WSAPlayerX64 || Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (manager.Status == "InGameMode" && manager.UiManager.IsBtnEnable)
            {
                GetComponent<SpriteRenderer>().color = tempCol;
                manager.WrongAnswer();
            }
        }
    }

    private void OnTouchDown()
    {
        if (manager.Status == "InGameMode" && manager.UiManager.IsBtnEnable)
        {
            GetComponent<SpriteRenderer>().color = tempCol;
            manager.WrongAnswer();
        }
    }


}
