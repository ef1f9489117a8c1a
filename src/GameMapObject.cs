/*
 * Wraps one instantiated block prefab. Create loads the template's prefab under a parent, attaches
 * this component and puts it on the "Box" layer. Enter positions the block and can start its fall
 * animation and schedule a bonus point one second later; RemoveBonuspoint cancels or destroys that
 * bonus point. StayIn and RemoveIndicator drive a special block's reaction and its marker once it
 * is landed on.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Rendering;

public class GameMapObject : MonoBehaviour
{
    private Animator mMainAnimator;

    private GameObject mBonuspoint;

    public MapObjectTemplate Template
    {
        get;
        set;
    }

    /// <summary>
    /// World-space bounds of the collider, which GameMap uses to space neighbouring blocks; a block
    /// without a collider logs an error and counts as 1×1×1.
    /// </summary>
    public Vector3 Size
    {
        get
        {
            Collider collider = base.GetComponent<Collider>();
            if (collider)
            {
                return collider.bounds.size;
            }
            Debug.LogError(string.Format("注意了 [{0}] 上面必须要添加碰撞! ", this.Template.PrefabPath));
            return Vector3.one;
        }
    }

    public bool IsRight
    {
        get;
        set;
    }

    /// <summary>
    /// Looked up on first use and cached.
    /// </summary>
    public Animator MainAnimator
    {
        get
        {
            if (this.mMainAnimator == null)
            {
                this.mMainAnimator = base.gameObject.GetComponent<Animator>();
            }
            return this.mMainAnimator;
        }
    }

    public static GameMapObject Create(MapObjectTemplate mot, GameObject parent)
    {
        GameMapObject gameMapObject = WJUtils.InstantiatePrefab(mot.PrefabPath, parent).AddComponent<GameMapObject>();
        gameMapObject.Template = mot;
        gameMapObject.gameObject.layer = LayerMask.NameToLayer("Box");
        return gameMapObject;
    }

    public void Enter(Vector3 position, bool stable, bool showBonuspoint, bool needEnterSound)
    {
        base.transform.localPosition = position;
        if (!stable)
        {
            this.MainAnimator.Play("FallState");
            if (needEnterSound)
            {
                Common.PlaySoundEffect("Common:fall03");
            }
        }
        if (showBonuspoint)
        {
            // Invoke calls by method name, so OnShowBonuspoint must keep its name;
            // RemoveBonuspoint cancels this if the block is left before the second passes.
            base.Invoke("OnShowBonuspoint", 1f);
        }
    }

    public void StayIn()
    {
        this.MainAnimator.Play(this.Template.SpecialState);
        if (this.Template.AnimationAudio != string.Empty)
        {
            Common.PlaySoundEffect(this.Template.AnimationAudio);
        }
    }

    public void RemoveIndicator(bool immediate)
    {
        if (this.Template.IsSpecial)
        {
            GameObject indicator = WJUtils.FindGameObjectByNameInAllChildren(base.gameObject, "lndicator");
            if (indicator)
            {
                if (immediate)
                {
                    indicator.SetActive(false);
                    return;
                }
                // Reading .material gives this renderer its own material copy, so the fade touches
                // only this indicator; shadows are cut at once while the alpha fades to zero over
                // one second.
                MeshRenderer indicatorRenderer = indicator.GetComponent<MeshRenderer>();
                indicatorRenderer.material.DOFade(0f, 1f).SetEase(Ease.Linear);
                indicatorRenderer.shadowCastingMode = ShadowCastingMode.Off;
            }
        }
    }

    public void RemoveBonuspoint()
    {
        base.CancelInvoke("OnShowBonuspoint");
        if (this.mBonuspoint)
        {
            UnityEngine.Object.Destroy(this.mBonuspoint);
        }
    }

    private void OnShowBonuspoint()
    {
        this.mBonuspoint = WJUtils.InstantiatePrefab("Entities/Items/Prefab/Bonuspoint", base.gameObject);
    }
}
