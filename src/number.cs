/*
 * Draws one score digit, with numberPos as its place value, or the blank sprite at index 10 while
 * score is below TurnOnAt.
 */
using UnityEngine;

public class number : MonoBehaviour {
	public int numberPos ;
	public int TurnOnAt ;
	public Sprite[] tentacle;
	public SpriteRenderer img;
	// Use this for initialization
	void Start () {
	img=GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	// For example, score 472 with numberPos 10 gives 472/10 = 47, and 47 % 10 = 7.
	switch((cpu.score/numberPos)%10){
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
	}
	if(cpu.score<=TurnOnAt-1){img.sprite=tentacle[10];}
	}
}
