/*
 * Sets the sprite name and the label text on the assigned sprite and label widgets, exactly as the
 * caller passes them.
 */
using UnityEngine;

public class UI_SpecialItemCount : MonoBehaviour 
{
	public UISprite TargetSprite;
	public UILabel TargetLabel;
	
	public void Change_Image(string sprite_Name)
	{
		TargetSprite.spriteName = sprite_Name;
	}

	public void Set_ItemCount(string _Count)
	{
		TargetLabel.text = _Count;
	}


}
