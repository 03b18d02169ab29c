/*
 * Settles a freshly enabled enemy onto the block terrain and gives it sounds and a corpse. Until
 * the enemy is placed, Update casts a ray down through the shared Map for a cell above water that
 * it can stand in, or else has the Killable despawn or respawn it. Start picks sound clips by the
 * killable's name, and each clip is played on the first idle AudioSource. A despawn after a
 * delayed death spawns the dead replacement, posed like the enemy and pushed along the last hit's
 * direction.
 */
using System;
using UnityEngine;

public class PositionSpawnedEnemy : KillableListener {
    /// <summary>
    /// Shared by every instance and looked up once, by the first enemy to start.
    /// </summary>
    private static Map map;
    private static WorldGenerator worldGen;

    private Vector3i spawnPosition;
    private Killable killableScript;
    private bool calledDespawn;
    private bool spawned;


    public GameObject DeadReplacement;
    public float DeadReplaceLifeTime = 180.0f;
    DamagePackage dmgPack;
    bool dying = false;

    //sounds
    AudioSource[] audios;
    AudioSource[] audiosDead;
    AudioClip dieClip;
	AudioClip damageClip;
	AudioClip attack01Clip;
	AudioClip attack02Clip;
	AudioClip idle01Clip;
	AudioClip idle02Clip;

    // Use this for initialization
    void Start() {
        if (map == null) {
            map = (Map)FindObjectOfType(typeof(Map));
        }
        if (worldGen == null) {
            worldGen = (WorldGenerator)FindObjectOfType(typeof(WorldGenerator));
        }

        killableScript = GetComponent<Killable>();
        audios = GetComponents<AudioSource> ();

		// An empty name loads the scorpion set; a name matching none of the four leaves every clip
		// null.
		if (sourceKillableName == "Ghoul") {
			dieClip = Resources.Load("Sounds/mobs/ghoul/ghoul_die01") as AudioClip;
			damageClip = Resources.Load ("Sounds/mobs/ghoul/ghoul_damage01") as AudioClip;
			attack01Clip = Resources.Load ("Sounds/mobs/ghoul/ghoul_attack01") as AudioClip;
			attack02Clip = Resources.Load ("Sounds/mobs/ghoul/ghoul_attack02") as AudioClip;
			idle01Clip = Resources.Load ("Sounds/mobs/ghoul/ghoul_hishing01") as AudioClip;
			idle02Clip = Resources.Load ("Sounds/mobs/ghoul/ghoul_hishing02") as AudioClip; 
		}
		if (sourceKillableName == "Alien") {
			dieClip = Resources.Load("Sounds/mobs/alien/alien_die") as AudioClip;
			damageClip = Resources.Load ("Sounds/mobs/alien/alien_hit") as AudioClip;
			attack01Clip = Resources.Load ("Sounds/mobs/alien/alien_attack01") as AudioClip;
			attack02Clip = Resources.Load ("Sounds/mobs/alien/alien_attack02") as AudioClip;
			idle01Clip = Resources.Load ("Sounds/mobs/alien/alien_idle01") as AudioClip;
			idle02Clip = Resources.Load ("Sounds/mobs/alien/alien_idle02") as AudioClip; 
		}
		if (sourceKillableName == string.Empty) {
			dieClip = Resources.Load("Sounds/mobs/scorpion/scorpion_die") as AudioClip;
			damageClip = Resources.Load ("Sounds/mobs/scorpion/scorpion_damage") as AudioClip;
			attack01Clip = Resources.Load ("Sounds/mobs/scorpion/scorpion_hit") as AudioClip;
			attack02Clip = Resources.Load ("Sounds/mobs/scorpion/scorpion_hit") as AudioClip;
			idle01Clip = Resources.Load ("Sounds/mobs/scorpion/scorpion_idle") as AudioClip;
			idle02Clip = Resources.Load ("Sounds/mobs/scorpion/scorpion_idle") as AudioClip; 
		}
		if (sourceKillableName == "Victor") {
			dieClip = Resources.Load("Sounds/mobs/victor/victor_die") as AudioClip;
			damageClip = Resources.Load ("Sounds/mobs/victor/victor_hit") as AudioClip;
			attack01Clip = Resources.Load ("Sounds/mobs/victor/victor_attack") as AudioClip;
			attack02Clip = Resources.Load ("Sounds/mobs/victor/victor_attack") as AudioClip;
			idle01Clip = Resources.Load ("Sounds/mobs/victor/victor_idle") as AudioClip;
			idle02Clip = Resources.Load ("Sounds/mobs/victor/victor_idle") as AudioClip; 
		}
	}

    /// <summary>
    /// Pooled enemies get re-enabled, so the placement, despawn and dying flags are reset on every
    /// enable.
    /// </summary>
    void OnEnable() {
        spawned = false;
        dying = false;
        calledDespawn = false;
    }

    /// <summary>
    /// A despawn only produces the corpse after DeathDelayStarted has set dying, and OnEnable
    /// clears that flag for the next use.
    /// </summary>
    public override void Despawning(TriggeredSpawner.EventType eType) {
        if (dying) {
            OnDie();
        }
    }

    public override void DeathDelayStarted(float delayTime) {
        dying = true;
    }

    void Update() {
        // Falling below y = 0 despawns the enemy once per enable.
        if (transform.position.y < 0.0f && !calledDespawn) {
            killableScript.Despawn(TriggeredSpawner.EventType.Invisible);
            calledDespawn = true;
        }
        if (!spawned) {
            Vector3 dir = transform.TransformDirection(Vector3.down);
            Ray ray = new Ray(transform.position, dir);
            Vector3? hit = MapRayIntersection.Intersection(map, ray, 200);
            if (hit.HasValue) {
                Vector3 spawnPosFloat = hit.Value;
                spawnPosFloat += ray.direction * 0.01f; // To be sure that it checks in the air block
                // Rounding picks the block cell. For example, a hit at (3.4, 7.0, 5.6) nudged down
                // to y 6.99 gives cell (3, 7, 5) and a position of (3, 7.5, 5).
                int spawnX = Mathf.RoundToInt(spawnPosFloat.x);
                int spawnY = Mathf.RoundToInt(spawnPosFloat.y);
                int spawnZ = Mathf.RoundToInt(spawnPosFloat.z);
                spawnPosition = new Vector3i(spawnX, spawnY, spawnZ);
                // The cell is accepted only above water level and when the block above it is empty
                // or the cell itself is a cross block; otherwise the enemy is despawned or
                // respawned.
                if (spawnPosition.y > worldGen.GetWaterLevel()) {
                    if (map.GetBlock(new Vector3i(spawnPosition.x, spawnPosition.y + 1, spawnPosition.z)).IsEmpty() || map.GetBlock(new Vector3i(spawnPosition.x, spawnPosition.y, spawnPosition.z)).IsCross()) {
                        transform.localPosition = new Vector3(spawnPosition.x, spawnPosition.y + 0.5f, spawnPosition.z);
                        spawned = true;
                        return;
                    }
                }
                killableScript.DespawnOrRespawn();
                return;
            }
            // Nothing below within 200 units.
            killableScript.DespawnOrRespawn();
        }
    }

    #region Damage
    /// <summary>
    /// The package is kept so a later corpse can be pushed along the hit. The damage clip goes to
    /// the first idle source, or nowhere if all are busy.
    /// </summary>
    public void OnHit(DamagePackage pack) {

		dmgPack = pack;

		foreach (AudioSource audio in audios) {
			if (audio.isPlaying == false)
			{
				audio.clip = damageClip;
				audio.Play();
				break;
			}
		}

	}

	/// <summary>
	/// No corpse is made without a DeadReplacement or while a level is loading; a corpse is
	/// destroyed after DeadReplaceLifeTime seconds, 180 by default.
	/// </summary>
	private void OnDie(){
		if (DeadReplacement && !Application.isLoadingLevel) {
			GameObject go = (GameObject)Instantiate(DeadReplacement, transform.position, Quaternion.identity);
			CopyTransformsRecurse(transform, go);
			Destroy(go, DeadReplaceLifeTime);
			audiosDead = go.GetComponents<AudioSource> ();
		}

		// Die sounds play from the corpse's sources; if no corpse has ever been made, there is
		// nothing to play on.
		if (audiosDead == null) {
			return;
		}

		foreach (AudioSource audio in audiosDead) {
			if (audio.isPlaying == false)
			{
				audio.clip = dieClip;
				audio.Play();
				break;
			}
		}

	}
    #endregion

    #region Sounds

    /// <summary>
    /// Random.Range with integer bounds excludes the upper one, so rndIndex is 0 or 1 and each idle
    /// clip has an even chance.
    /// </summary>
    public void PlayRandomIdleSound()
    {
		foreach(AudioSource audio in audios)
		{
			if (audio.isPlaying == false)
			{		
				//Random sequence 1-2
				int rndIndex = UnityEngine.Random.Range(0,2);
				if(rndIndex == 0){audio.clip = idle01Clip;}					
				if(rndIndex == 1){audio.clip = idle02Clip;}	
				
				audio.Play();
				break;
			}
		}

	}

    /// <summary>
    /// Works like PlayRandomIdleSound with the attack clips; for the scorpion and Victor both clips
    /// are the same sound.
    /// </summary>
    public void PlayRandomAttackSound()
    {
		foreach(AudioSource audio in audios)
		{
			if (audio.isPlaying == false)
			{		
                //Random sequence 1-2
				int rndIndex = UnityEngine.Random.Range(0,2);
				if(rndIndex == 0){audio.clip = attack01Clip;}					
				if(rndIndex == 1){audio.clip = attack02Clip;}	
				


				audio.Play();
				break;
			}
		}
	}

    #endregion

    /// <summary>
    /// Walks the corpse hierarchy, copying world position and rotation from the same-named direct
    /// child of the enemy. Corpse children with no match are skipped along with their descendants.
    /// </summary>
    public void CopyTransformsRecurse(Transform src, GameObject dst) {
        dst.transform.position = src.position;
        dst.transform.rotation = src.rotation;
        if (dst.GetComponent<Rigidbody>() && dst.name == "Head") {
            dst.GetComponent<Rigidbody>().AddForce(new Vector3(dmgPack.Direction.x * 30f, dmgPack.Direction.y * 30f, dmgPack.Direction.z * 30f), ForceMode.Impulse);
        }
        // Every rigidbody gets 1.4 times the hit direction as an impulse, so a body named Head,
        // already pushed by 30 times, ends with 31.4 times. For a hit along x, that is (31.4, 0,
        // 0).
        if (dst.GetComponent<Rigidbody>()) {
            dst.GetComponent<Rigidbody>().AddForce(new Vector3(dmgPack.Direction.x * 1.4f, dmgPack.Direction.y * 1.4f, dmgPack.Direction.z * 1.4f), ForceMode.Impulse);
        }

        foreach (Transform child in dst.transform) {
            Transform curSrc = src.Find(child.name);
            if (curSrc) {
                CopyTransformsRecurse(curSrc, child.gameObject);
            }
        }
    }
}
