using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the events: the boss speaks an event's lines one after another (Sys table Event, row
/// id*100+line), then the reward of the mission with the same ID is paid and that mission is
/// marked 2, so that RollEvent does not play it again.
/// </summary>
public class EventControl : MonoBehaviour {
	public bool Onevent;
	// Seconds each line stays in the boss's bubble.
	public float LineSeconds = 3f;

	public void Act(int id){
		if(Onevent){
			return;
		}
		Onevent = true;
		StartCoroutine(Play(id));
	}

	IEnumerator Play(int id){
		string line;
		for(int i = 0; (line = AF.Sys.ReadString("Event", AF.Language[AF.LanguageSetting], id * 100 + i)) != null; i++){
			AF.MC.Boss.GetComponent<CharacterSpeak>().Speak(line, LineSeconds, false);
			yield return new WaitForSeconds(LineSeconds);
		}
		AF.MC.Boss.GetComponent<CharacterSpeak>().DestroySpeek();
		Onevent = false;
		AF.MC.ReceiveMissionReword(id);
		AF.User.WriteInt("Mission", "mission", id, 2);
	}
}
