using UnityEngine;

/// <summary>
/// Background music: the shop's or the adventure page's, by AF.OnAdvanturePage.
/// </summary>
public class AudioControl : MonoBehaviour {
	public AudioSource ShopMusic;
	public AudioSource AdvantureMusic;

	public void ResetAudio(){
		AudioSource play = AF.OnAdvanturePage ? AdvantureMusic : ShopMusic;
		AudioSource stop = AF.OnAdvanturePage ? ShopMusic : AdvantureMusic;
		stop.Stop();
		play.Play();
	}
}
