using UnityEngine;

public class ten_2 : MonoBehaviour {
	public Sprite[] tentacle;
	public SpriteRenderer img;
	// Use this for initialization
	void Start () {
	img=GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	// ten_2 runs 0 to 5 and needs 6 sprites.
	switch(cpu.ten_2){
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
	}
	}	
}
