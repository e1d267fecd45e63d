/*
 * Drives a four-row options menu: up and down move menuPos between 0 and 3, and the o button acts
 * on the selected row, which textAlpha reads.
 */
using UnityEngine;

public class menu : MonoBehaviour {

	public GameObject cam ;
	public GameObject ghoust ;
	public Camera camSetup ;
	public static bool stateGhost ;
	public static bool stateZoom ;
	public static int menuPos ;

	// Use this for initialization
	void Start () {
		camSetup = cam.GetComponent<Camera>();
		stateGhost = ghoust.activeSelf ;
		// Zoom state is inferred from the exact size 2.72 that the zoom toggle assigns.
		if (camSetup.orthographicSize == 2.72f) {
			stateZoom = true ;
		} else 
			stateZoom = false ;
	}
	
	// Update is called once per frame
	void Update () {
	// Move Up and Down
	if(Input.GetButtonDown("down") && (!(menuPos==3))){menuPos++;}
	if(Input.GetButtonDown("up") && (!(menuPos==0))){menuPos--;}
	// Change value or call
	if(Input.GetButtonDown("o")){
		switch(menuPos){
			case 1:
			// GHOST
			if (ghoust.activeSelf == false) 
			{ghoust.SetActive(true); stateGhost=true ;} else
				{ghoust.SetActive(false); stateGhost=false ;}
			break;

			case 2:
			// CAM
			if (camSetup.orthographicSize == 2.72f) 
			{camSetup.orthographicSize = 5.0f; stateZoom = false ;} else
				{camSetup.orthographicSize = 2.72f; stateZoom = true ;}
			break;

			case 3:
			// RESET
			cpu.resetTimer=0.0f;
			cpu.stop=false;
			cpu.reset=true;
			gameObject.SetActive(false);
			break;
		}
	}
	// Change value
	if(Input.GetButtonDown("left") && (menuPos==0) & (cpu.overclock>1.005f)){cpu.overclock-=0.01f;}
	if(Input.GetButtonDown("o")    && (menuPos==0)){cpu.overclock+=0.01f;}
	}
}
