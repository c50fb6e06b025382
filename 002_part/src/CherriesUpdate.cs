/*
 * Shows the stored cherry count in a label and polls Configuration every frame, rewriting the text
 * only when the count changes. After each rewrite, an optional icon is moved to sit just past the
 * end of the text. When makeButton is set, the object is registered for presses in Start and
 * unregistered in OnDestroy, and onStoreClosed restores the lastScreen value captured in Start.
 */
using System;
using UnityEngine;


public class CherriesUpdate : MonoBehaviour
{
	public bool makeButton = false;
	public CCText cherriesText;
	public Transform iconToReposition;
	
	private int oldCherries;
	private string lastScreen;
	private float offsetFromLastChar = .75f;
	
	private void Start()
	{
		lastScreen = Configuration.lastScreen();
		
		cherriesText.Text = Utils.intToString(Configuration.cherries());
		oldCherries = Configuration.cherries();
		
		repositionIcon();
		
		if(makeButton)
		{
			InteractionUtils.addObject(gameObject, "onStorePressed", gameObject, Utils.getCamera("HudCam"));
		}
	}
	
	private void Update()
	{
		if(oldCherries != Configuration.cherries())
		{
			cherriesText.Text = Utils.intToString(Configuration.cherries());
			oldCherries = Configuration.cherries();
			
			repositionIcon();
		}
	}
	
	public void onStorePressed()
	{
	}
	
	public void onStoreClosed()
	{
		Configuration.lastScreen(lastScreen);
	}
	
	private void repositionIcon()
	{
		if(iconToReposition == null)
			return;
		
		float width = 0;
		CCFont font = cherriesText.Font;

		// The width is summed from the font's glyph metrics rather than read from the renderer, so
		// it matches the string as just assigned.
		foreach(char c in cherriesText.Text)
		{
			CCFont.Char character = font[c];
			width += character.width + character.xOffset;

			// A space adds the font's spaceAdvance on top of its own glyph width.
			if(c == char.Parse(" "))
				width += font.spaceAdvance;
		}
		
		width += offsetFromLastChar;

		iconToReposition.position = new Vector3(cherriesText.transform.position.x + width, iconToReposition.position.y, iconToReposition.position.z);
	}
	
	private void OnDestroy()
	{
		if(makeButton)
		{
			InteractionUtils.removeObject(gameObject);
		}
	}
}
