/*
 * Drives the on-screen controls each frame. It reads the virtual buttons and forwards jump, shoot,
 * door and movement to WizardController, flips the shared pause flag and slides the pause panel in
 * or out to match it. It also fades the control panel while no button is held, fades the door
 * button in while a door is near, and shows a one-time shop modal.
 */
using UnityEngine;

public class UIController : WizardBehaviour
{
	/// <summary>
	/// Used both as the fade time in seconds and as the lerp's end alpha, so the idle panel reaches
	/// 0.5 opacity after half a second; at 0.25 seconds it is 0.75.
	/// </summary>
	private const float controlAlphaLerpTime = 0.5f;

    public TweenPosition pausePanelTweenPos;
    public TweenPosition controlPanelTweenPos;
    public TweenAlpha doorButtonTweenAlpha;

    private bool pausePanelVisible;
    private bool controlPanelVisible;



    void Start()
    {
        // The slide is played in reverse with a zero duration, and the duration is then restored
        // so later slides use the configured time.
        float cachedDuration = pausePanelTweenPos.duration;

        pausePanelTweenPos.duration = 0.0f;
        pausePanelTweenPos.PlayReverse();

        pausePanelVisible = false;

        pausePanelTweenPos.duration = cachedDuration;
    }

    void Update()
    {
        // The PlayerPrefs flag is set right after showing, so the modal appears at most once per
        // save, and only with more than 50 coins in a scene whose name contains Select.
        if (PixelData.coins > 50 && PlayerPrefs.GetInt("DisplayedShopModal", 0) == 0 && Application.loadedLevelName.Contains("Select"))
        {
            Dialogue.Instance.ShowModal();
            PlayerPrefs.SetInt("DisplayedShopModal", 1);
        }

		// Any held button resets the fade timer and keeps the panel fully opaque; once every
		// button is released the fade restarts from 1.
		if (moveLeft.Pressed || moveRight.Pressed || jump.Pressed || attack.Pressed || door.Pressed || pause.Pressed)
		{
			controlVisible = false;
		}
		else
		{
			controlVisible = true;
		}

		if (!controlVisible)
		{
			controlAlphaTimer = 0.0f;
			controlPanel.alpha = 1.0f;
		}
		else
		{
			controlAlphaTimer += Time.deltaTime;
			controlPanel.alpha = Mathf.Lerp(1.0f, controlAlphaLerpTime, controlAlphaTimer /controlAlphaLerpTime);
		}

        if (WizardController.instance.m_closestDoor != null)
        {
            doorButtonTweenAlpha.PlayForward();
        }
        else
        {
            doorButtonTweenAlpha.PlayReverse();
        }

        // PressBeganThisFrame makes one tap flip the pause flag once rather than on every frame
        // the button is held.
        if (pause && pause.PressBeganThisFrame)
        {
            PixelData.paused = !PixelData.paused;
        }

        if (PixelData.paused)
        {
            if (controlPanelVisible)
            {
                controlPanelVisible = false;
            }
            // The visibility flag makes the pause tween play only when the paused state changes,
            // not every frame.
            if (!pausePanelVisible)
            {
                pausePanelTweenPos.PlayForward();
                pausePanelVisible = true;
            }
        }
        else
        {
            if (!controlPanelVisible)
            {
                controlPanelVisible = true;
            }
            if (pausePanelVisible)
            {
                pausePanelTweenPos.PlayReverse();
                pausePanelVisible = false;
            }
        }

        if (jump && jump.PressBeganThisFrame)
        {
			WizardController.instance.Jump();
        }

        if (attack && attack.PressBeganThisFrame)
        {
            WizardController.instance.Shoot();
        }

        if (door && door.PressBeganThisFrame)
        {
            WizardController.instance.OpenDoor();
        }

        // Left wins when both are held; with neither held, movement is zeroed only while the
        // keyboard Horizontal axis is at rest, so a nonzero axis leaves the current movement
        // untouched.
        if (moveLeft.Pressed)
        {
            WizardController.instance.SetMovement(new Vector2(-1.0f, 0.0f));
		}
		else if (moveRight.Pressed)
		{
			WizardController.instance.SetMovement(new Vector2(1.0f, 0.0f));
		}
		else if (Input.GetAxis("Horizontal") == 0.0f)
		{
			WizardController.instance.SetMovement(new Vector2(0.0f, 0.0f));
		}
	}

	public UIPanel controlPanel
	{
		get
		{
			// Looked up by the object name ControlsPanel on first use and cached after that.
			if (mControlPanel == null)
			{
				mControlPanel = GameObject.Find("ControlsPanel").GetComponent<UIPanel>();
			}

			return mControlPanel;
		}
	}

	private UIPanel mControlPanel;
	private bool controlVisible;
	private float controlAlphaTimer;

	/// <summary>
	/// Each getter looks the button up by name on every access instead of caching it.
	/// </summary>
	public VCButtonBase moveLeft { get { return VCButtonBase.GetInstance("MoveLeft"); } set { moveLeft = value; } }
    public VCButtonBase moveRight { get { return VCButtonBase.GetInstance("MoveRight"); } set { moveRight = value; } }
    public VCButtonBase jump { get { return VCButtonBase.GetInstance("Jump"); } set { jump = value; } }
    public VCButtonBase door { get { return VCButtonBase.GetInstance("Door"); } set { door = value; } }
    public VCButtonBase attack { get { return VCButtonBase.GetInstance("Attack"); } set { attack = value; } }
    public VCButtonBase pause { get { return VCButtonBase.GetInstance("Pause"); } set { pause = value; } }
}
