/*
 * Runs the whole game as a per-frame state machine whose static fields the sprite scripts read to
 * choose frames. Each Update scales deltaTime into TimeTick, runs the reset and attract phase,
 * steps the four tentacle waves, reads buttons, then plays out jump, pearl and caught sequences.
 * Collision checks run last, so a catch starts playing from the next frame.
 */
using UnityEngine;

public class cpu : MonoBehaviour {
	public static int ten_4;
	public float ten_1_time;
	public bool ten_1_mode;
	public float ten_2_time;
	public float ten_3_time;
	public float ten_4_time;
	public float diver_speed;
	public float diver_time;
	public static int diver_lives;
	public float ten_1_delay;
	public float ten_2_delay;
	public float ten_3_delay;
	public float ten_4_delay;
	public float cpuMove_delay;
	public int ten_1down;
	public int ten_2down;
	public int ten_3down;
	public int ten_4down;
	public static int ten_3;
	public static int ten_2;
	public static int ten_1;
	public static int diver;
	/// <summary>
	/// Scaled frame time that drives every game timer.
	/// </summary>
	public float TimeTick;
	public float PlayTick;
	public float multiple;
	public static bool stop;
	public float delay; 
	public float delay_min;
	public float delay_max; 
	/// <summary>
	/// Current diver action: 0 none, 1 jump from position 7, 2 jump from 14, 3 taking the pearl at
	/// 8, 4 caught by a tentacle.
	/// </summary>
	public int diverTake;
	public bool diverFreez;
	public static bool gameMode;
	public static bool reset;
	public static float resetTimer;
	public static int score;
	public static float overclock = 1.0f;
	public int highScoreA;
	public int highScoreB;
	public AudioClip tick;
	public AudioClip tac;
	public AudioClip take01;
	public AudioClip take02;
	public AudioClip fin;
	public GameObject finish;
	public GameObject pause;
	public GameObject resetObj;
	public GameObject octopusObj;
	public AudioSource audio1;

	// Use this for initialization
	void Start () {
	highScoreA=PlayerPrefs.GetInt("HScoreA",highScoreA);
	highScoreB=PlayerPrefs.GetInt("HScoreB",highScoreB);
	reset=true;
	diver_lives=0;
	ten_1_mode=Random.value > 0.5f;
	ten_1down=1;
	ten_2down=1;
	ten_3down=1;
	ten_4down=1;
	// Per-step interval with random jitter, rerolled each time that tentacle returns to 0.
	ten_1_delay=delay+Random.Range(delay_min,delay_max);
	ten_2_delay=delay+Random.Range(delay_min,delay_max);
	ten_3_delay=delay+Random.Range(delay_min,delay_max);
	ten_4_delay=delay+Random.Range(delay_min,delay_max);
	diver=0;
	}
	
	// Update is called once per frame
	void Update () {
	// Game mode
	if(!gameMode){
	// Thresholds only ever lower multiple; below 100 it keeps the 1.0 set during reset.
	if(score>=100){multiple=0.75f;}
	if(score>=200){multiple=0.5f;}
	if(score>=300){multiple=0.25f;}
	if(score>=400){multiple=0.0f;}
	 if(PlayTick>=0.25f&!reset&!diverFreez&!stop){audio1.PlayOneShot(tick);PlayTick=0.0f;}
	 // For example, score 250 with overclock 1 gives 0.5 + 0.625 = 1.125 times deltaTime.
	 TimeTick=Time.deltaTime*(multiple*overclock+score/400.0f);
	 // Waves and tick pause while the pearl is taken.
	 if(diverTake!=3){
	 PlayTick+=TimeTick;
	 ten_1_time+=TimeTick;
	 ten_2_time+=TimeTick;
	 ten_3_time+=TimeTick;
	 ten_4_time+=TimeTick;}
	}
	else{
	if(score>=100){multiple=0.85f;}
	if(score>=200){multiple=0.7f;}
	if(score>=300){multiple=0.55f;}
	if(score>=400){multiple=0.4f;}
	 if(PlayTick>=0.25f&!reset&!diverFreez&!stop){audio1.PlayOneShot(tick);PlayTick=0.0f;}
	 TimeTick=Time.deltaTime*(multiple*overclock*1.2f+score/400.0f);
	  if(diverTake!=3){
	 PlayTick+=TimeTick;
	 ten_1_time+=TimeTick;
	 ten_2_time+=TimeTick;
	 ten_3_time+=TimeTick;
	 ten_4_time+=TimeTick;}
	}
	// Reset Counter =========
	if(reset){resetTimer+=TimeTick;
	// From 0.3 on, the attract phase shows this mode's high score with three lives, and
	// cpuMove_delay walks the diver forward every 0.5 of scaled time.
	if(resetTimer>=0.3f){cpuMove_delay+=TimeTick; multiple=1.0f; 
	if(!gameMode){score=highScoreA;} else{score=highScoreB;} 
	diver_lives=3; octopusObj.SetActive(true); resetObj.SetActive(false); }
	else{resetObj.SetActive(true); octopusObj.SetActive(false); multiple=1.0f;
	// Before 0.3, everything is parked at 0 and score is -1, which digit displays with TurnOnAt of
	// 0 or more show as blank.
	score=-1;diver_lives=0;diver=0;ten_1=0;ten_2=0;ten_3=0;ten_4=0;
	ten_1down=1;ten_2down=1;ten_3down=1;ten_4down=1;
	ten_1_time=0;ten_2_time=0;ten_3_time=0;ten_4_time=0;}
	}
	// Auto game ==============
	// Simple Wave
	if(ten_4_time>=ten_4_delay&!stop){ten_4+=ten_4down;
	// Bounces between 0 and the tip (3 here, 4 for ten_3, 5 for ten_2), one step per elapsed
	// delay.
	if(ten_4>=3){ten_4down=-1;}
	if(ten_4<=0){ten_4down=1;ten_4_delay=delay+Random.Range(delay_min,delay_max);}
	ten_4_time=0f;			
	}
	if(ten_3_time>=ten_3_delay&!stop){ten_3+=ten_3down;
	if(ten_3>=4){ten_3down=-1;}
	if(ten_3<=0){ten_3down=1;ten_3_delay=delay+Random.Range(delay_min,delay_max);}
	ten_3_time=0f;			
	}
	if(ten_2_time>=ten_2_delay&!stop){ten_2+=ten_2down;
	if(ten_2>=5){ten_2down=-1;}
	if(ten_2<=0){ten_2down=1;ten_2_delay=delay+Random.Range(delay_min,delay_max);}
	ten_2_time=0f;			
	}
	// Complex Wave_1
	if(ten_1_time>=ten_1_delay&!stop&!ten_1_mode){ten_1+=ten_1down;
	// This mode skips 2 and 3, tracing 0,1,4,5,6,5,4,1,0, while the other traces 0,1,2,3,2,1,0;
	// the mode is rerolled at each return to 0.
	if(ten_1==2&ten_1down==1){ten_1=4;}
	if(ten_1==3&ten_1down==-1){ten_1=1;}
	if(ten_1>=6){ten_1down=-1;}
	if(ten_1<=0){ten_1down=1;ten_1_delay=delay+Random.Range(delay_min,delay_max);
	ten_1_mode=(Random.value > 0.5f);}
	ten_1_time=0f;						
	}
	// Another Mode Wave_1
	if(ten_1_time>=ten_1_delay&!stop&ten_1_mode){ten_1+=ten_1down;
	if(ten_1>=3){ten_1down=-1;}
	if(ten_1<=0){ten_1down=1;ten_1_delay=delay+Random.Range(delay_min,delay_max);
	ten_1_mode=(Random.value > 0.5f);}
	ten_1_time=0f;						
	}
	// The diverFreez guard makes the fin sound and the save happen only on the first frame at 999;
	// finish and stop are reasserted every frame.
	if(score>=999){if(!diverFreez){diverFreez = true;audio1.PlayOneShot(fin);score= 999;
	if(!gameMode){highScoreA=score;PlayerPrefs.SetInt("HScoreA",highScoreA);}
	else     {highScoreB=score;PlayerPrefs.SetInt("HScoreB",highScoreB);}
	PlayerPrefs.Save();}
	finish.SetActive(true);
	stop=true;score=999;
	}	
	// Big Reset =============
	if(Input.GetButtonDown("start")){
		// Start toggles pause, and once the game is over it also re-enters reset with resetTimer
		// at 0.
		if(!reset){
		if(stop){pause.SetActive(false);stop=false;}
		else{pause.SetActive(true);stop=true;}
		if(diver_lives<=0 || score==999){
		audio1.Stop();
		finish.SetActive(false);reset=true;resetTimer=0f;diverTake=0;diver=1;diver_time=0;}
		}
		else{
			// During reset, Start begins play only once resetTimer reaches 0.4.
			if(resetTimer>=0.4f){
				diver_time=0f;stop=false;diverFreez=false;diverTake=0;diver=1;score=0;ten_1=0;ten_2=0;ten_3=0;ten_4=0;
				ten_1down=1;ten_2down=1;ten_3down=1;ten_4down=1;
				reset=false;
				finish.SetActive(false);
				}
				}
	}
	// Game Mode =============
	if(reset&cpuMove_delay>=0.5f){diver++;cpuMove_delay=0.0f;}
	// Mode changes only during reset.
	if(Input.GetButtonDown("up")&reset){
		if(!gameMode)
			{gameMode=true;}
		else{gameMode=false;}
	}
	if(Input.GetButtonDown("down")&reset){
		if(!gameMode)
			{gameMode=true;}
		else{gameMode=false;}
	}
	// Move  =================
	if(Input.GetButtonDown("o")& !stop & !diverFreez & (diverTake!=1) & (diverTake!=2)& !reset){diver++;}
	// Stepping back cancels a jump: take 1 lands on 6 then 5, take 2 on 13 then 12; position 1 is
	// the floor.
	if(Input.GetButtonDown("left")& !stop & !diverFreez & (diver!=2)& !reset){if(diverTake==1){diver_time=0f;diverTake = 0;diver=6;}
	if(diverTake==2){diver_time=0f;diverTake = 0;diver=13;}
	diver--;if(diver==0){diver=1;	}
  }
	// Diver Jump Check
	if((diver==7 || diverTake==1)&!stop){diver_time+=TimeTick;diverTake=1;
	if(diver_time>=0.1f*diver_speed){diver=6;}
	if(diver_time>=0.2f*diver_speed){diver=16;}
	if(diver_time>=0.3f*diver_speed){diver=13;
	 if(!reset){audio1.PlayOneShot(tac);}score++; 
	 if(score==200 || score==500){diver_lives=3;}
	 diverTake=0;stop=false;diverFreez=false;diver_time=0f;}	
	}
	if((diver==14 || diverTake==2)&!stop){diver_time+=TimeTick;diverTake=2;
	if(diver_time>=0.1f*diver_speed){diver=13;}
	if(diver_time>=0.2f*diver_speed){diver=16;}
	if(diver_time>=0.3f*diver_speed){diver=13;
	if(!reset){audio1.PlayOneShot(tac);}score++; 
	if(score==200 || score==500){diver_lives=3;}
	diverTake=0;stop=false;diverFreez=false;diver_time=0f;}	
	}
	// Take Pearl ===========
	if(diver==8 || diverTake==3){diver_time+=TimeTick;diverTake=3;
	diverFreez=true;
	stop=true;
	if(diver_time>=0.1f*diver_speed&diver_time<=0.15f*diver_speed)
	{if(diver==8){score++;audio1.PlayOneShot(tac);}diver=1;}
	if(diver_time>=0.2f*diver_speed&diver_time<=0.25f*diver_speed){diver=8;}
	if(diver_time>=0.3f*diver_speed&diver_time<=0.35f*diver_speed)
	{if(diver==8){score++;audio1.PlayOneShot(tac);}diver=1;}
	if(diver_time>=0.4f*diver_speed){diver=8;}
	if(diver_time>=0.5f*diver_speed){
	if(!reset){audio1.PlayOneShot(tac);}
	score++;
	diver=1;	
	diverTake=0;stop=false;diverFreez=false;diver_time=0f;
	}	
	if(score==200 || score==500){diver_lives=3;}
	}
	// Take Tentacle ========
	if(diverTake==4){
	if((diver!=17 || ! (diver==18)) & diver_time==0&diver_lives>=1 & !reset){audio1.PlayOneShot(take01);}
	diver_time+=TimeTick;diverTake=4;diverFreez=true;stop=true;
	if(ten_3<=1){ten_3 = 2;}
	ten_2=2;
	// The diver alternates 17 and 18 every 0.2 times diver_speed; take02 sounds only on a real
	// change, while lives remain and outside reset.
	if(diver_time>=0.2f*diver_speed&diver_time<=0.25f*diver_speed){if(!(diver==17)&diver_lives>=1 & !reset){audio1.PlayOneShot(take02);}diver=17;}
	if(diver_time>=0.4f*diver_speed&diver_time<=0.45f*diver_speed){if(!(diver==18)&diver_lives>=1 & !reset){audio1.PlayOneShot(take02);}diver=18;}
	if(diver_time>=0.6f*diver_speed&diver_time<=0.65f*diver_speed){if(!(diver==17)&diver_lives>=1 & !reset){audio1.PlayOneShot(take02);}diver=17;}
	if(diver_time>=0.8f*diver_speed&diver_time<=0.85f*diver_speed){if(!(diver==18)&diver_lives>=1 & !reset){audio1.PlayOneShot(take02);}diver=18;}
	if(diver_time>=1.0f*diver_speed&diver_time<=1.05f*diver_speed){if(!(diver==17)&diver_lives>=1 & !reset){audio1.PlayOneShot(take02);}diver=17;}
	if(diver_time>=1.2f*diver_speed&diver_time<=1.25f*diver_speed){if(!(diver==18)&diver_lives>=1 & !reset){audio1.PlayOneShot(take02);}diver=18;}
	if(diver_time>=1.4f*diver_speed&diver_time<=1.45f*diver_speed){if(!(diver==17)&diver_lives>=1 & !reset){audio1.PlayOneShot(take02);}diver=17;}
	if(diver_time>=1.6f*diver_speed){diver_lives--;diver=1;diverTake=0;stop=false;diverFreez=false;diver_time=0f;
	 if(diver_lives<=0){
		if(!gameMode){if(score>=highScoreA){highScoreA=score;PlayerPrefs.SetInt("HScoreA",highScoreA);
		}}
		else         {if(score>=highScoreB){highScoreB=score;PlayerPrefs.SetInt("HScoreB",highScoreB);		 
		}}
		 PlayerPrefs.Save();		 
	 // With no lives, the record is saved if matched or beaten, then diverTake 4 and diver_time 0
	 // restart this block each frame, a silent 17/18 loop that repeats the save until Start enters
	 // reset.
	 diver=18;diverTake=4;	
	 stop=true;diverFreez=true;diver_lives=0;} 
  }}
	// Misplace
	if(ten_1==3 & (diver==02 || diver==9)) 	      {diverTake=4;}
	// Together with the check above, each tentacle tip catches two diver positions; diverTake 4
	// plays out from the next frame.
	if(ten_1==6 & (diver==03 || diver==10))  	  {diverTake=4;}
	if(ten_2==5 & (diver==04 || diver==11))  	  {diverTake=4;}
	if(ten_3==4 & (diver==05 || diver==12))		  {diverTake=4;}
	if(ten_4==3 & (diver==06 || diver==13))	      {diverTake=4;}
	// A jump in progress is caught whenever ten_4 is at its tip.
	if(ten_4==3 &(diverTake==1 || diverTake==2))  {diverTake=4;}
    }
}
