using UnityEngine;
using UnityEngine.InputSystem;

public class UI : MonoBehaviour
{
    private PlayerInput playerInput;

    // Event callback invoked via Unity input system
    private void OnMouseEscape()
    {
        // Switching to the UI map stops movement callbacks while the cursor is free.
        playerInput.SwitchCurrentActionMap("UI");
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    // Event callback invoked via Unity input system
    private void OnMouseCapture()
    {
        // The map names must match the action maps in the PlayerInput asset exactly, or switching
        // fails.
        playerInput.SwitchCurrentActionMap("Movement");
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    // Event callback invoked via Unity input system
    private void OnClose()
    {
        Application.Quit();
    }

    void Start()
    {
        playerInput = GetComponent<PlayerInput>();
    }

    void Update()
    {
        
    }
}
