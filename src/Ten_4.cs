using UnityEngine;

public class Ten_4 : MonoBehaviour {
	public Sprite[] tentacle;
	public SpriteRenderer img;
	// Use this for initialization
	void Start () {
	img=GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	// ten_4 runs 0 to 3 and needs 4 sprites.
	switch(cpu.ten_4){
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
	}
	}	
}
