/*
 * Renders one menu row: the row whose number equals menu.menuPos is drawn at alpha 0.7 and the
 * others at 0.2, and rows 0 to 2 rewrite their text from cpu and menu state each frame.
 */
using UnityEngine;

public class textAlpha : MonoBehaviour {

	public int number ;
	public TextMesh tex ;
	
	// Use this for initialization
	void Start () {
		tex = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		if (menu.menuPos == number)
			{tex.color = new Color (0.1f, 0.1f, 0.1f, 0.7f);	} 
		else{tex.color = new Color (0.1f, 0.1f, 0.1f, 0.2f);	}
		// Write status ==================
			if (number==0) 	 {tex.text = "OVERCLOCK            " + cpu.overclock + " X";}
			if (number==1 && menu.stateGhost)     {tex.text = "GHOST                ON"  ;}
			if (number==1 && menu.stateGhost==false) {tex.text = "GHOST                OFF" ;}
			if (number==2 && menu.stateZoom==false)  {tex.text = "ZOOM                OFF" ;}
			if (number==2 && menu.stateZoom) 	 {tex.text = "ZOOM                ON"  ;}
	}
}
