/*
 * Plays voice and effect clips for gameplay events, such as kills, spotting, mission results and
 * fire, on one AudioSource. Each play method returns at once while GameManager1.isSoundMute is
 * set. Most methods fire PlayOneShot directly, often picking a random clip from an array. Those
 * that go through generic_player share current_clip, queued_clip and is_queued, so that at most
 * one clip waits for the clip currently playing.
 */
using UnityEngine;
using System.Collections;

public class interactive_sound_player : MonoBehaviour {


public	AudioSource audio_player;

	AudioClip queued_clip;
	AudioClip current_clip;
//mans_left
	public AudioClip[] mans_left;
	public AudioClip[] dont_waste_bullet;
	public AudioClip[] golden_bullet;
	public AudioClip head_shot;
	public AudioClip[] kill_them_all;
	public AudioClip looser;
	public AudioClip[] mission_accom;
	public AudioClip open_fire;
	public AudioClip random_military_sound;
	public AudioClip request_air_support;
	public AudioClip shoot_for_head;
	public AudioClip try_again;
	public AudioClip try_some_time;
	public AudioClip under_heavy_fire;
	public AudioClip you_are_notgood;
	public AudioClip you_not_forjob;
	public AudioClip[] you_are_spotted;
	public AudioClip[] generic_mission_fail;
	public AudioClip spotted_sound;
	public AudioClip[] wave_sounds;
	public AudioClip fire;

	bool is_queued;
	/// <summary>
	/// Most voice lines play at 30% volume; some one-off clips use full volume instead.
	/// </summary>
	float generic_vol=0.30f;
void Awake(){
// The tag is set at runtime in Awake so that other objects can find this player by tag.
gameObject.tag="interactive_sound";
}

	void Start () {
	 audio_player=GetComponent<AudioSource>();
	}

public void play_mans_left(int no)
{
if(GameManager1.isSoundMute){return;}
// Out-of-range or empty slots log a message instead of throwing.
if(no<mans_left.Length && mans_left[no]!=null)
{
audio_player.PlayOneShot(mans_left[no],generic_vol);
}else{Debug.Log("check mans left array! there is a problem");}

}

public void play_looser()
{
	if(GameManager1.isSoundMute){return;}
audio_player.PlayOneShot(looser,1);
}

public void play_mission_accomplished()
{
	if(GameManager1.isSoundMute){return;}
int rand;
// Random.Range with integers excludes its upper bound, so any index of the array can be picked;
// the array needs at least one clip.
rand=Random.Range(0,mission_accom.Length);	
audio_player.PlayOneShot(mission_accom[rand],	generic_vol);
}

public void play_open_fire()
{
	
generic_player(open_fire);
}

public void play_random_military_sound()
{
	if(GameManager1.isSoundMute){return;}
audio_player.PlayOneShot(random_military_sound,1);	
}

public void play_request_air_support()
{
	if(GameManager1.isSoundMute){return;}
audio_player.PlayOneShot(request_air_support,1);	
}

public void play_under_heavyfire()
{
	if(GameManager1.isSoundMute){return;}
audio_player.PlayOneShot(under_heavy_fire,1);	
}

public void play_spotted_sound()
{
	if(GameManager1.isSoundMute){return;}
audio_player.PlayOneShot(spotted_sound,1);	
}

public void play_generic_mission_fail()
{
	if(GameManager1.isSoundMute){return;}
int rand;
rand=Random.Range(0,generic_mission_fail.Length);	
audio_player.PlayOneShot(generic_mission_fail[rand],	generic_vol);
}
 public void play_wave_sound(){
 int rand=Random.Range(0,wave_sounds.Length);
 // There is no mute check here, but generic_player checks the mute flag itself.
 generic_player(wave_sounds[rand]);
 }


public void generic_player(AudioClip sound_name){
	if(GameManager1.isSoundMute){return;}
// Queues only when a tracked clip is playing and nothing is already queued; if a clip is already
// waiting, the new clip falls to the else branch and plays at once, overlapping.
if(audio_player.isPlaying && is_queued==false && current_clip!=null){
	is_queued=true;
	queued_clip=sound_name;
	// The wait is the full length of current_clip, not the time it has left, and WaitForSeconds
	// stops while timeScale is 0.
	StartCoroutine(play_queued(current_clip.length));
	return;
	}else{
		current_clip=sound_name;
	audio_player.PlayOneShot(sound_name,generic_vol);
	}
}


IEnumerator play_queued(float time_to_wait){
	yield return new WaitForSeconds(time_to_wait);
	is_queued=false;
	// The queued clip becomes current, so a later call can queue behind it in turn.
	current_clip=queued_clip;
	audio_player.PlayOneShot(queued_clip,generic_vol);
}

public void play_youare_notforjob(){
generic_player(you_not_forjob);
}
public void play_you_spotted(){
	if(GameManager1.isSoundMute){return;}
int no=Random.Range(0,you_are_spotted.Length);
audio_player.PlayOneShot(you_are_spotted[no],generic_vol);	
}
public void play_youare_notgood(){
generic_player(you_are_notgood);
}

public void play_dont_waste_bulet(){
	
if(GameManager1.isSoundMute){return;}
int no=Random.Range(0,dont_waste_bullet.Length);
audio_player.PlayOneShot(dont_waste_bullet[no],generic_vol);
}

public void play_golden_shot(){
	// Golden-shot lines are dropped, not queued, whenever anything is already playing.
	if(GameManager1.isSoundMute || audio_player.isPlaying ){return;}
int no=Random.Range(0,golden_bullet.Length);
audio_player.PlayOneShot(golden_bullet[no],generic_vol);
}

public void play_head_shot(){
generic_player(head_shot);
}

public void play_kill_em_all(){
	if(GameManager1.isSoundMute){return;}
int no=Random.Range(0,kill_them_all.Length);
audio_player.PlayOneShot(kill_them_all[no],generic_vol);
}

public void play_kill_them_all(){
	if(GameManager1.isSoundMute){return;}
int no=Random.Range(0,kill_them_all.Length);
// Unlike play_kill_em_all, this records the clip so that generic_player will queue the next line
// behind it.
current_clip=kill_them_all[no];
audio_player.PlayOneShot(kill_them_all[no],generic_vol);
}

public void play_shoot_for_head(){
	if(GameManager1.isSoundMute){return;}
generic_player(shoot_for_head);
}

public void play_try_again(){
	if(GameManager1.isSoundMute){return;}
generic_player(try_again);
}
public void try_some_othertime(){
	if(GameManager1.isSoundMute){return;}
generic_player(try_some_time);
}
public void play_fire_sound(){
	if(GameManager1.isSoundMute){return;}
// PlayOneShot without a volume plays at full scale, not generic_vol.
audio_player.PlayOneShot(fire);
}
}
