/*
 * Scene singleton holding on/off flags for background music and sound effects; Awake loads them
 * from PlayerPrefs, with both on by default, and applies them by enabling or disabling the
 * AudioSources. PlaySound picks a source by SoundType, and a disabled source will not play. Each
 * single toggle flips its flag, saves it as 1 or 0 and reapplies.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Static, so the flags outlive this component; Init overwrites them from PlayerPrefs.
	/// </summary>
	private static bool isBGMusicOpen;

	private static bool isSoundEffectOpen;

	public static SoundManager Instance;

	private static string Key_BGMusicStatus = "KeyBGMusicStatus";

	private static string Key_SoundEffectStatus = "KeySoundEffectStatus";

	public bool GetBGMusicState{
		get {
			return isBGMusicOpen;
		}
	}

	public bool GetSoundEffectState{
		get {
			return isSoundEffectOpen;
		}
	}


	public AudioSource bgMusic;

	public AudioSource soundEffect_Strike;
	public AudioSource soundEffect_Die;
    public AudioSource soundEffect_Pass;
	public AudioSource soundEffect_Pass_2;
	public AudioSource soundEffect_Pass_3;
	public AudioSource soundEffect_Pass_4;

	void Awake(){
		Instance = this;
		Init();
	}

	//加载缓存
	public  void Init(){
		// A missing key counts as on, and any stored value other than 1 counts as off.
		int bgStatus = PlayerPrefs.GetInt(Key_BGMusicStatus,1);
		int soundStatus = PlayerPrefs.GetInt(Key_SoundEffectStatus,1);
		if (bgStatus == 1){
			isBGMusicOpen = true;
		}
		else{
			isBGMusicOpen= false;
		}
		if (soundStatus == 1){
			isSoundEffectOpen = true;
		}
		else{
			isSoundEffectOpen = false;
		}
		Refresh();
	}
	


	//播放声音
	public void PlaySound(SoundType type){
		// None and unlisted values play nothing.
		switch (type)
		{
			case SoundType.None:
				break;
			case SoundType.BGMusic:
				bgMusic.Play();
				break;
			case SoundType.Strike:
				soundEffect_Strike.Play();
				break;
		    case  SoundType.Die:
				soundEffect_Die.Play();
				break;
		   case  SoundType.Pass:
				soundEffect_Pass.Play();
				break;
			case SoundType.Pass_2:
				soundEffect_Pass_2.Play();
				break;
			case SoundType.Pass_3:
				soundEffect_Pass_3.Play();
				break;
			case SoundType.Pass_4:
				soundEffect_Pass_4.Play();
				break;
			default:
				break;
		}
	}

	public void SetBGMusicStatus(){

		isBGMusicOpen =!isBGMusicOpen;
		int status = 0;
		if (isBGMusicOpen){
			status = 1;
		}
		else{
			status = 0;
		}


		PlayerPrefs.SetInt(Key_BGMusicStatus,status);
		Refresh();
	}

	public void SetSoundEffectStatus(){
		isSoundEffectOpen = !isSoundEffectOpen;
		int status = 0;
		if (isSoundEffectOpen){
			status = 1;
		}
		else{
			status = 0;
		}
		PlayerPrefs.SetInt(Key_SoundEffectStatus,status);
		Refresh();
	}

	public void SetVoiceStatus(){
		// If either channel is on, both turn off, and only when both are off do both turn on;
		// unlike the single toggles, nothing is written to PlayerPrefs.
		bool current = GetCUrrentVoiceStatus();
		current =!current;
		isBGMusicOpen = current;
		isSoundEffectOpen = current;

		Refresh();
		
	}

	public  bool GetCUrrentVoiceStatus(){
		if (isBGMusicOpen || isSoundEffectOpen){
			return true;
		}
		else{
			return false;
		}
	}


	/// <summary>
	/// Music follows its flag; all six effect sources follow the effect flag.
	/// </summary>
	private void Refresh(){
		bgMusic.enabled = isBGMusicOpen;
		soundEffect_Strike.enabled = isSoundEffectOpen;
		soundEffect_Die.enabled = isSoundEffectOpen;
		soundEffect_Pass.enabled = isSoundEffectOpen;
		soundEffect_Pass_2.enabled = isSoundEffectOpen;
		soundEffect_Pass_3.enabled = isSoundEffectOpen;
		soundEffect_Pass_4.enabled = isSoundEffectOpen;
	}

}
