using UnityEngine;

public class GameMode : MonoBehaviour {
	public Sprite[] mode;
	public SpriteRenderer img;
	// Use this for initialization
	void Start () {
	img=GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	// During the first 0.3 s of reset, mode[2] is shown instead of the mode label.
	if(cpu.resetTimer<=0.3f){img.sprite=mode[2];}
	else{
	if(!cpu.gameMode){img.sprite=mode[0];} else {img.sprite=mode[1];}
	}
	}
}
