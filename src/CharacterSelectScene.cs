using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// Scene controller for character select: one model per character on the ScrollRoot, the centred
/// one enlarged and shown in the info panel, and the touch drags scrolling the row.
/// </summary>
public class CharacterSelectScene : PBase
{
	private ScrollRoot mScrollRoot;

	private CharacterInfoPanel mInfoPanel;

	private List<PlayerTemplate> mTemplates;

	private List<GameObject> mNodes = new List<GameObject>();

	private UGUIEvent mUGUIEvent;

	protected override void SuperAwake()
	{
		GameArchives.Init();
		base.SuperAwake();
		this.mInfoPanel = CharacterInfoPanel.Create();
		this.mScrollRoot = GameObject.Find("ScrollRoot").GetComponent<ScrollRoot>();
		this.mTemplates = PlayerTemplate.Lis();
		foreach (PlayerTemplate template in this.mTemplates)
		{
			this.mNodes.Add(this.mScrollRoot.AddNode(template.PrefabPath01));
		}
		this.mScrollRoot.onEnter += this.OnEnter;
		this.mScrollRoot.onExit += this.OnExit;
		// The row opens on the selected character; its onEnter comes with the ScrollRoot's next Update.
		this.mScrollRoot.MoveToIndex(this.mTemplates.IndexOf(GameArchives.SelectedPlayer), true);
		this.mUGUIEvent = GameObject.Find("TouchEvent").AddComponent<UGUIEvent>();
		this.mUGUIEvent.onBeginDrag += (PointerEventData sender) => this.mScrollRoot.DragBegin();
		this.mUGUIEvent.onDrag += (PointerEventData sender) => this.mScrollRoot.Move(sender.delta.x);
		this.mUGUIEvent.onEndDrag += (PointerEventData sender) => this.mScrollRoot.Sprint(sender.delta.x);
		// Visiting the screen counts as seeing the new character, so the hint on home and result goes.
		GameArchives.HasNewUnlock = false;
		GameArchives.SaveArchives();
	}

	private void OnEnter(int index)
	{
		this.mInfoPanel.Template = this.mTemplates[index];
		this.mNodes[index].transform.DOKill();
		this.mNodes[index].transform.DOScale(this.mScrollRoot.SelectedScale, 0.2f).SetEase(Ease.OutBack);
		Common.PlaySoundEffect("Common:select");
	}

	private void OnExit(int index)
	{
		this.mNodes[index].transform.DOKill();
		this.mNodes[index].transform.DOScale(1f, 0.2f).SetEase(Ease.OutBack);
	}
}
