/*
 * Singleton speech-bubble overlay: Awake stores Instance and hides both tweens. Show, where a
 * non-empty localization key wins over raw text, and ShowModal fade in and set active; while
 * active, further calls are ignored until Hide reverses both tweens.
 */
using UnityEngine;

public class Dialogue : WizardBehaviour
{

	// Static Convenience Accessors:
	public static Dialogue Instance;
	
	// UI Elements:
	public TweenAlpha speechbubbleTween;
	public UILabel speechbubbleLabel;
	
	public TweenAlpha modalTween;	
	private UILocalize m_speechbubbleLocalize;
	public UILocalize speechbubbleLocalize
	{
		get
		{ 
			// Fetched from the label the first time it is read, then cached.
			if ( m_speechbubbleLocalize == null ){ m_speechbubbleLocalize = speechbubbleLabel.GetComponent<UILocalize>(); }
			return m_speechbubbleLocalize;
		}
	}
	
	private bool active;
	
	private void Awake( )
	{
		Instance = this;
		Hide();
	}
	
	void Start( ) 
	{		
	}
	
	void Update( ) 
	{ 
	}
	
	public void Show( string text, string key ) 
	{		
		if ( active ) return;

		if ( !string.IsNullOrEmpty( key ) ){
			speechbubbleLabel.text = Localization.Get( key );
		}else{
			speechbubbleLabel.text = text;
		}
		
		speechbubbleTween.PlayForward( );
		active = true;
	}
	
	public void ShowModal()
	{
		if ( active ) return;
		modalTween.PlayForward();
		active = true;
	}
	
	public void Hide()
	{
		speechbubbleTween.PlayReverse( );
		modalTween.PlayReverse();
		active = false;
	}
}
