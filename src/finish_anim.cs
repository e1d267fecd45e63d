/*
 * Loops through the tentacle sprites, one frame per half second of unscaled deltaTime.
 */
using UnityEngine;

public class finish_anim : MonoBehaviour {
	public Sprite[] tentacle;
	public SpriteRenderer img;
	public float time;
	public int frame;
	// Use this for initialization
	void Start () {
	frame=0;
	img=GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	time+=Time.deltaTime;
	if(time>=0.5f){frame++;time=0.0f;}
	// Wraps at the array length, but the switch covers only indices 0 to 6, so a longer array
	// keeps showing frame 6's sprite for the extra frames.
	if(frame>=tentacle.Length){frame=0;}
	switch(frame){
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
	}
	}
}
