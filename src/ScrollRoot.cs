/*
 * Lays out nodes CellGap apart along local x and scrolls the root along x so that node i lies at
 * the origin when the root's x is -i × CellGap. Every frame Update finds the node nearest that
 * point and raises onExit for the previous node and onEnter for the new one. Move follows a drag
 * with resistance beyond either end; Sprint and MoveToIndex tween to a node with DOTween. Each of
 * them kills the running tween first so that two motions never compete.
 */
using System;
using UnityEngine;
using DG.Tweening;
using WJFramework;



public class ScrollRoot : MonoBehaviour {
    public float CellGap = 2f;
    public float ScrollFactor = 9f;
    public float InertiaForce = 10f;
    public float SelectedScale = 2f;

    public event Action<int> onEnter;

    public event Action<int> onExit;

    private float mTotalLength = 0f;
    private int mNodeCount = 0;

    private Transform mTrans;

    private int mLastEnterIndex = -1;

    void Awake() {
        mTrans = transform;
    }

    void Update() {
        ExcuteNodeEnterExitTest();
    }

    void ExcuteNodeEnterExitTest() {
        // Truncating x + 0.5 rounds to the nearest node, e.g. with CellGap 2, x -2.9 gives 1.95
        // and index 1, while x -3 gives 2.
        int currentIndex = (int)((0.5f - mTrans.localPosition.x/CellGap));
        currentIndex = Mathf.Clamp(currentIndex, 0, mNodeCount - 1);
        if(mLastEnterIndex != currentIndex) {
            // The first detected node fires only onEnter, because no node was entered before it.
            if (mLastEnterIndex != -1 && null != onExit) {
                onExit(mLastEnterIndex);
            }

            mLastEnterIndex = currentIndex;
            if (null != onEnter) {
                onEnter(mLastEnterIndex);
            }
        }
        
    }

    public GameObject AddNode(string prefabPath) {
        // Set before the counter increments, so it equals the x of the node being added, e.g. the
        // third node sits at 4 and sets length 4.
        mTotalLength = mNodeCount * CellGap;
        return WJUtils.InstantiatePrefab(prefabPath, new Vector3(CellGap * mNodeCount++, 0, 0),Quaternion.Euler(0,-90,0) , this.gameObject);
    }
    #region Operate
    public void DragBegin() {
        mTrans.DOKill();
    }

    public void Move(float x) {
        float localPosX = mTrans.localPosition.x;
        // Scaling by the screen height makes the same fraction of a swipe move the strip the same
        // distance on any resolution.
        x *= ScrollFactor/Screen.height;
        if (localPosX <= -mTotalLength) {
            // Past an end the step shrinks as 0.5/(overshoot+1), e.g. 1 unit past the last node
            // moves at a quarter of normal speed.
            x *= 0.5f / (-mTotalLength - localPosX + 1f);
        } else if (localPosX > 0) { 
            x *= 0.5f / (localPosX + 1f);
        }

        mTrans.DOKill();
        mTrans.localPosition += new Vector3(x, 0, 0); 
    }

    public void Sprint(float x) {
        x *= InertiaForce * ScrollFactor/Screen.height;
        // Adds the scaled flick to the position and rounds to the nearest node, using the same
        // formula as the per-frame index.
        int targetIndex = (int)((0.5f - (mTrans.localPosition.x + x) / CellGap));
        targetIndex = Mathf.Clamp(targetIndex, 0, mNodeCount - 1);
        mTrans.DOKill(); 
        // The duration is 0.2 s per unit between the clamped current position and the target, kept
        // within 0.15 to 0.6 s, e.g. 2 units takes 0.4 s.
        mTrans.DOLocalMoveX(-targetIndex * CellGap, Mathf.Clamp(Mathf.Abs(-Mathf.Clamp(mTrans.localPosition.x, -mTotalLength, 0) - Mathf.Abs(-targetIndex * CellGap)) * 0.2f, 0.15f, 0.6f)).SetEase(Ease.OutSine);
    }

    public void MoveToIndex(int index, bool immediate) {
        mTrans.DOKill();
        Vector3 tarPos = new Vector3(-Mathf.Clamp(index, 0, mNodeCount - 1) * CellGap, 0, 0);
        if (immediate) {
            mTrans.localPosition = tarPos;
        } else {
            mTrans.DOLocalMove(tarPos, 0.6f).SetEase(Ease.OutSine);
        }
    }

#endregion
}
