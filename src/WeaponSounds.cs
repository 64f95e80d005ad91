/*
 * Each frame, plays sounds on the AudioSource that match the weaponStatus of the WeaponGeneric on
 * the same object. When idle and silent, it plays idleSound; fire plays fireSound; reload plays
 * reloadSound. Start caches weaponScript, so Update depends on Start having run first.
 */
using UnityEngine;

[AddComponentMenu("EasyWeapons/WeaponFX/WeaponSound")]
[RequireComponent(typeof(AudioSource)), RequireComponent(typeof(WeaponGeneric))]
[System.Serializable]
public class WeaponSounds : MonoBehaviour
{
	public AudioClip idleSound;
	public AudioClip fireSound;
	public AudioClip reloadSound;
	/// <summary>
	/// When true, fireSound restarts on every frame the status is fire, cutting off the earlier
	/// shot. When false, it waits until the source is silent.
	/// </summary>
	public bool breakFireSound = true;
	/// <summary>
	/// Stops any other clip once the status returns to idle, so idleSound starts on the next frame.
	/// </summary>
	public bool forceIdle = false;
	
	private WeaponGeneric weaponScript;
	private WeaponStatus weaponStatus;
	
	public virtual void Start()
	{
		weaponScript = (WeaponGeneric) gameObject.GetComponent(typeof(WeaponGeneric));
		GetComponent<AudioSource>().playOnAwake = false;
	}

	public virtual void Update()
	{
		weaponStatus = weaponScript.weaponStatus;
		if (GetComponent<AudioSource>())
		{
			switch(weaponStatus)
			{
				case WeaponStatus.idle:
					if (!(GetComponent<AudioSource>().isPlaying))
					{
						GetComponent<AudioSource>().clip = idleSound;
						GetComponent<AudioSource>().Play();
					}
					else if (forceIdle && GetComponent<AudioSource>().clip != idleSound)
					{
						GetComponent<AudioSource>().Stop();
					}
				
				break;
				
				case WeaponStatus.fire:
					if (breakFireSound)
					{
						GetComponent<AudioSource>().clip = fireSound;
						GetComponent<AudioSource>().Play();
					}
					else
					{
						if (!(GetComponent<AudioSource>().isPlaying))
						{
							GetComponent<AudioSource>().clip = fireSound;
							GetComponent<AudioSource>().Play();
						}
					}
				
				break;
				
				case WeaponStatus.reload:
					// Restarts when the source is silent or playing another clip, such as
					// fireSound, but leaves a playing reloadSound alone so it is not restarted
					// every frame.
					if (!(GetComponent<AudioSource>().isPlaying) || (GetComponent<AudioSource>().clip != reloadSound))
					{
						GetComponent<AudioSource>().clip = reloadSound;
						GetComponent<AudioSource>().Play();
					}
				
				break;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
