/*
 * During a run while signed in to the social network, shows the next friend whose high score is
 * above the player's current score and counts down the points still needed to pass them. When the
 * needed points reach zero, the friend slides out through a hide tween. The tween's end callback
 * then picks the next higher friend and slides them in. Running out of friends stops updates until
 * Reset, which the dying state triggers.
 */
using System.Collections.Generic;
using System.Linq;
using Connectors;
using Core;
using Database.Objects;
using UnityEngine;

public class ScorePanel : BaseBehaviour
{
	public FriendCell frindCell;
	public UILabel score;

	private FBFriend nextFriend;

	private int m_PlayerScore;
	private int m_FriendScore;
	private int m_NeededScore;

	private bool m_FinishFriends;

	private bool isTweeningShow;
	private bool isTweeningHide;
	private bool isStarted;

    TweenPosition[] tweenPositions;
    TweenPosition tweenPositionShow;
    TweenPosition tweenPositionHide;

	private int devMultiplier = 1;

    void Start () {
		// Expects two TweenPosition components in component order, with show first and hide
		// second.
		tweenPositions = GetComponents<TweenPosition>();
		tweenPositionShow = tweenPositions[0];
		tweenPositionHide = tweenPositions[1];
    }

    void Update () {
		if (!FB.IsLoggedIn)
			return;

        if (Game.GetGame().GetState() != States.Running)
			return;

		if (m_FinishFriends)
			return;

		// The score is scaled by devMultiplier, which is fixed at 1 here.
		m_PlayerScore = Game.GetGame().GetRun().GetScore() * devMultiplier;

		if (m_PlayerScore == 0)
			return;

		// Points still needed, e.g. a friend at 1200 and a player at 900 gives 300. The label
		// clamps negatives to 0.
		m_NeededScore = m_FriendScore - m_PlayerScore;

		score.text = Mathf.Max(m_NeededScore, 0).ToString();

		// The isTweeningHide check keeps the hide from restarting every frame after the friend is
		// passed.
		if (!isTweeningHide && m_NeededScore <= 0) {
			HideFriend();
		}
    }

	public void HideFriend() {
		isTweeningHide = true;
		
		tweenPositionHide.ResetToBeginning();
		tweenPositionHide.enabled = true;
	}

	public void OnEndHide () {
		isTweeningHide = false;
		// A new friend is loaded only while a run is started; after Reset the hide finishes
		// without a replacement.
		if (isStarted)
			GetNextFriend();
	}

	private void GetNextFriend() {
		FBFriend lastFriend = nextFriend;
		// Candidates are friends strictly above the current score, sorted ascending so the closest
		// one comes next.
		List<FBFriend> friends = BaseData.FBRanking.GetAll().FindAll( delegate(FBFriend friend) {
			return int.Parse(friend.Highscore) > Game.GetGame().GetRun().GetScore() * devMultiplier;
		});
		
		friends = friends.OrderBy(o => int.Parse(o.Highscore)).ToList();

		if (friends.Count == 0) {
			m_FinishFriends = true;
			return;
		}

		nextFriend = friends[0];

		// The same friend as before is not shown again.
		if (lastFriend != null && nextFriend != null && nextFriend.FacebookID == lastFriend.FacebookID)
			return;

		if (nextFriend != null)
		{
			frindCell.Init(nextFriend);

			m_FriendScore = int.Parse(nextFriend.Highscore);
			
			ShowFriend();
		}
	}

	private void ShowFriend() {
		if (tweenPositionShow == null || isTweeningShow)
			return;

		tweenPositionShow.ResetToBeginning();

		// During the tutorial the show tween is reset but not played, so no OnEndShow is awaited.
		if (!BaseData.playerConfig.InTutorial) {
			isTweeningShow = true;
			tweenPositionShow.enabled = true;
		}
	}

	public void OnEndShow() {
		isTweeningShow = false;
	}

	protected override void OnChangeState (States state) {
		if (!FB.IsLoggedIn)
			return;

		switch(state) {
		case States.Running:
			// Only the first switch to running picks a friend; isStarted blocks repeats until
			// Reset.
			if (!isStarted)	{
				GetNextFriend();
				isStarted = true;
			}
			break;
		case States.Dying:
			Reset();
			break;
		}
	}

	public void Reset()
	{
		// Hides a visible friend after two seconds, unless the list was used up or a hide is
		// already running.
		if (!m_FinishFriends && !isTweeningHide)
			Invoke("HideFriend", 2.0f);

		nextFriend = null;

		m_PlayerScore = 0;
		m_FriendScore = 0;
		m_NeededScore = 0;

		m_FinishFriends = false;
		isStarted = false;
    }
}
