/*
 * Starts looping the bg clip when the scene starts, unless music is turned off.
 */
using UnityEngine;

[System.Serializable]
public class muyic : MonoBehaviour
{
	
	public AudioClip bg;
	
	public virtual void  Start (){
		
		if(PlayerPrefs.GetInt("music") == 0)
		{
			audio.loop = true;
			audio.clip = bg;
			audio.Play();
		}

	}
	
	public virtual void  Update (){
	
	}
}
