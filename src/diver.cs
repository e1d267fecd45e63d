/*
 * Shows the diver by using cpu.diver as a sprite index each frame, so the array needs 19 entries,
 * 0 to 18.
 */
using UnityEngine;

public class diver : MonoBehaviour {
	public Sprite[] tentacle;
	public SpriteRenderer img;
	// Use this for initialization
	void Start () {
	img=GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	// Values outside 0 to 18 match no case and leave the previous sprite showing; 17 and 18 are
	// the caught frames that cpu alternates.
	switch(cpu.diver){
	case 0:
	img.sprite=tentacle[0];
	break;
	case 1:
	img.sprite=tentacle[1];
	break;
    case 2:
	img.sprite=tentacle[2];
	break;
	case 3:
	img.sprite=tentacle[3];
	break;
	case 4:
	img.sprite=tentacle[4];
	break;
	case 5:
	img.sprite=tentacle[5];
	break;
	case 6:
	img.sprite=tentacle[6];
	break;
	case 7:
	img.sprite=tentacle[7];
	break;
	case 8:
	img.sprite=tentacle[8];
	break;
	case 9:
	img.sprite=tentacle[9];
	break;
	case 10:
	img.sprite=tentacle[10];
	break;
	case 11:
	img.sprite=tentacle[11];
	break;
    case 12:
	img.sprite=tentacle[12];
	break;
	case 13:
	img.sprite=tentacle[13];
	break;
	case 14:
	img.sprite=tentacle[14];
	break;
	case 15:
	img.sprite=tentacle[15];
	break;
	case 16:
	img.sprite=tentacle[16];
	break;
    case 17:
	img.sprite=tentacle[17];
	break;
	case 18:
	img.sprite=tentacle[18];
	break;	 
	}
	}
}
