using UnityEngine;

/// <summary>
/// Quit popup on the menu object. main_menu's Exit button sets is_popup; Yes quits, No clears it and
/// hands back to main_menu.not_end().
/// </summary>
[System.Serializable]
public class Exit_Controller : MonoBehaviour
{
	public bool is_popup = false;
	
	public Texture quit_bg;
	public GUIStyle yes;
	public GUIStyle no;
	
	public virtual void  OnGUI (){
		
		if(!is_popup)
			return;
		
		// Same 1280x800 layout as main_menu, scaled to the device.
		GUI.depth = 0;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (Screen.width / 1280f, Screen.height / 800f, 1));
		
		GUI.DrawTexture(new Rect(0, 0, 1280, 800), quit_bg);
		
		if(GUI.Button(new Rect(440,450,180,80),"",yes))
		{
			Application.Quit();
		}
		if(GUI.Button(new Rect(660,450,180,80),"",no))
		{
			is_popup = false;
			gameObject.SendMessage("not_end");
		}
	}
}
