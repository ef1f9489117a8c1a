/*
 * Drives the player avatar on a GameMap. Create spawns the template prefab under the map and
 * attaches this component. JumpPrepare starts a charge: it turns toward the target, squashes the
 * Root child and the current block, records the start time, and plays the charging particles and a
 * sound sequence. Jump releases the charge and moves horizontally by a distance based on charge
 * time. It then raycasts down onto the Box layer and reports whether the player landed and whether
 * it was on the target. Death adds a rigidbody, calls its callback after one second, and breaks
 * the bones apart on first Floor contact.
 */
using UnityEngine;

using System;

using DG.Tweening;

public class Player : MonoBehaviour
{
	#region builders

	public static Player Create(PlayerTemplate template, Vector3 pos, Quaternion rotation, GameMap map, bool birthEffect)
	{
		GameObject template_object = WJUtils.InstantiatePrefab(template.PrefabPath, pos, rotation, map.gameObject);
		var player = template_object.AddComponent<Player>();
		player.Template = template;
		player.Map = map;
		// This flag is read in Start, which runs after Create has returned, so it is already set.
		player.mNeedBirthEffect = birthEffect;
		return player;
	}

	#endregion

	#region properties
	public GameMap Map { get; set; }
	public PlayerTemplate Template { get; set; }
	public int Combo;

	#endregion

	#region Animator
	private Animator mMainAnimator;
	public Animator MainAnimator
	{
		get
		{
			if (mMainAnimator == null)
			{
				mMainAnimator = this.gameObject.GetComponent<Animator>();
			}
			return mMainAnimator;
		}
	}
	#endregion

	private bool mNeedBirthEffect = false;
	private float mTimeRecord = 0;
	private GameObject mHeightControllerRoot;
	private Action mDeathCallback;
	private Vector3 mLastJumpDirection = Vector3.zero;
	private ParticleSystem mChargingParticles;
	private int mJumpSoundIndex = 0;

	void Awake()
	{
		mHeightControllerRoot = WJUtils.FindGameObjectByName(gameObject, "Root");
		mChargingParticles = WJUtils.InstantiatePrefab("Particles/Charging/Charging", gameObject).GetComponent<ParticleSystem>();
	}

	void Start()
	{
		if (mNeedBirthEffect)
		{
			Destroy(WJUtils.InstantiatePrefab("Particles/Revive/Revive", gameObject), 2f);
			Common.PlaySoundEffect("Common:start");
		}
	}

	void OnDestroy()
	{
		// Kills the tweens on the player and on Root so they stop working on destroyed transforms.
		transform.DOKill();
		mHeightControllerRoot.transform.DOKill();
	}

	void OnPlayJumpSound()
	{
		// The index is formatted with two digits. After JumpPrepare sets it to 1, this plays
		// jump01 and then repeats every 0.1 seconds through jump12, when the index reaches 13 and
		// the chain stops. Jump cancels any pending step and stops jump12.
		Common.PlaySoundEffect(string.Format("Common:jump{0:00}", mJumpSoundIndex));

		mJumpSoundIndex++;

		if (mJumpSoundIndex <= 12)
		{
			Invoke("OnPlayJumpSound", 0.1f);
		}
	}

	#region move

	public void JumpPrepare(GameMapObject current, GameMapObject target, bool needSound=true, float scale=0.6f, float duration=2)
	{
		transform.DOKill();
		transform.DOLookAt(target.transform.position, 0.3f, AxisConstraint.Y).SetEase(Ease.OutBack);
		MainAnimator.Play("ChargingState");
		mHeightControllerRoot.transform.DOKill();
		// Root is lowered by MapHeight*(1-scale), in step with the block scaling to scale. With
		// the default 0.6, it drops 0.4*MapHeight over 2 seconds.
		mHeightControllerRoot.transform.DOLocalMoveY(-Map.MapHeight * (1.0f - scale), duration).SetEase(Ease.Linear);
		current.transform.DOKill();
		current.transform.DOScaleY(scale, duration).SetEase(Ease.Linear);

		mTimeRecord = Time.time;
		mChargingParticles.Play();

		if (needSound)
		{
			mJumpSoundIndex = 1;
			OnPlayJumpSound();
		}
	}


	public void Jump(GameMapObject current, GameMapObject target, Action<bool, bool> onJumpCallback, bool prefectJump=false)
	{
		Common.StopSoundEffect("Common:jump12");
		CancelInvoke("OnPlayJumpSound");

		mChargingParticles.Stop();

		current.transform.DOKill();
		current.transform.DOScaleY(1.0f, 0.2f).SetEase(Ease.OutBack);

		mHeightControllerRoot.transform.DOKill ();
		mHeightControllerRoot.transform.DOLocalMoveY (0.0f, 0.2f).SetEase (Ease.OutBack);

		MainAnimator.Play("JumpingState");

		transform.DOKill();
		transform.DOLookAt(target.transform.position, 0.5f, AxisConstraint.Y).SetEase(Ease.Linear);

		mLastJumpDirection = target.transform.localPosition - transform.localPosition;
		mLastJumpDirection.y = 0;
		// A perfect jump uses the raw horizontal offset to the target. Otherwise the direction is
		// normalized and scaled by the charge time, clamped to 0..2 seconds and divided by 2,
		// times JumpForce. For example, a 1-second hold moves 0.5*JumpForce, and a 3-second hold
		// moves the full JumpForce.
		if (!prefectJump)
		{
			mLastJumpDirection.Normalize();
			mLastJumpDirection *= (Mathf.Clamp(Time.time - mTimeRecord, 0, 2) / 2.0f) * Map.JumpForce;
		}
		transform.DOLocalMove(transform.localPosition + mLastJumpDirection, 0.5f).SetEase(Ease.Linear).OnComplete(()=>{

			RaycastHit hit;

			// Casts from 1 unit above the player straight down for 100 units, hitting only the Box
			// layer. The second callback value is true only when the hit transform is the
			// target's.
			if (Physics.Raycast(
				new Ray(transform.position + Vector3.up, Vector3.down),
				out hit, 100.0f, 1 << LayerMask.NameToLayer("Box")))
			{
				// The first landing creates the effect, and later landings replay and move the
				// same instance.
				if(mLandingEffect){
					mLandingEffect.Play();
				}else{
					mLandingEffect = WJUtils.InstantiatePrefab("Particles/Landing/Landing").GetComponent<ParticleSystem>();
				}
				mLandingEffect.transform.position = transform.position;

				if (onJumpCallback != null)
				{
					onJumpCallback(true, hit.transform == target.transform);
				}
			}
			else
			{
				if (onJumpCallback != null)
				{
					onJumpCallback(false, false);
				}
			}
		});
	}

	#endregion

	private bool mIsFallground = false;
	private Rigidbody mMainRigidbody;

	public void Death(Action onDeathCallback)
	{
		mDeathCallback = onDeathCallback;

		mMainRigidbody = gameObject.AddComponent<Rigidbody>();
		mMainRigidbody.centerOfMass = new Vector3(0, 0.315f, 0);
		// The body starts falling at 4 units per second downward, and the callback fires 1 second
		// after Death regardless of collisions.
		mMainRigidbody.velocity = new Vector3(0, -4.0f, 0);

		Destroy(mMainAnimator);

		Invoke("OnDelayDeathCallback", 1.0f);
	}

	void OnDelayDeathCallback()
	{
		if (mDeathCallback != null)
		{
			mDeathCallback();
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		// mIsFallground makes this run only on the first Floor contact. It removes the body
		// rigidbody, reparents each collider under Bone directly to Bone, and gives each one its
		// own rigidbody.
		if (!mIsFallground && collision.collider.name == "Floor")
		{
			mIsFallground = true;

			Destroy(mMainRigidbody);

			GameObject bone = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Bone");

			var colliders = bone.GetComponentsInChildren<Collider>();

			for (int i = 0; i < colliders.Length; i++)
			{
				colliders[i].gameObject.transform.parent = bone.transform;
				colliders[i].gameObject.AddComponent<Rigidbody>();
			}
		}
	}

	#region Text

	public void ShowText(string text)
	{
		var text3d = WJUtils.InstantiatePrefab("Entities/Items/Prefab/Text3D", gameObject).GetComponent<TextMesh>();
		text3d.text = text;

		var trans = text3d.transform;
		trans.localPosition = new Vector3(0, 0.5f, 0);
		// The text is placed 0.5 above the player and then detached, so it stays where it is. It
		// rises 1 unit over 0.85 seconds, then flattens to zero height while doubling in width
		// over 0.15 seconds, and is destroyed after 2 seconds.
		trans.parent = null;
		trans.DOLocalMoveY(1, 0.85f).SetRelative().SetEase(Ease.Linear);
		trans.DOScale(new Vector3(2, 0, 1), 0.15f).SetEase(Ease.InOutSine).SetDelay(0.85f);

		Destroy(text3d.gameObject, 2);
	}


	#endregion

	#region landing

	private ParticleSystem mLandingEffect;
	#endregion
}
