/*
 * Keeps one copy alive across scene loads: in Awake any later copy destroys its own object, so the
 * first one stays.
 */
using UnityEngine;

public class KeepSoundPlaying : WizardBehaviour {

	private static KeepSoundPlaying instance = null;
	public static KeepSoundPlaying Instance {
		get { return instance; }
	}
	
	void Awake() {
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
		
	}
	
}
