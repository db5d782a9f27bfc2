using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Start scene's button: saves the pet chosen in Petchoose and opens the shop.
/// </summary>
public class StartMenu : MonoBehaviour {
	public Petchoose Petchoose;

	public void StartGame(){
		AF.User.WriteInt("user_data", "Pet", 0, Petchoose.PetID);
		SceneManager.LoadScene("Shop");
	}
}
