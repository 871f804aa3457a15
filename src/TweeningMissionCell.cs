/*
 * Fades a mission cell in and out and sends its stamps, one at a time, toward rank stamps.
 * TweenedShow activates the object and rebinds the MissionCell only when the mission changes;
 * rebinding resets the stamp scales, the stamp enumerator and the fader. It then fades in only if
 * no fade has run yet, and otherwise calls back at once. Each TweenMissionStampToRankStamp call
 * moves a shared enumerator to the next stamp.
 */
using System.Collections.Generic;
using UnityEngine;

	public class TweeningMissionCell : MonoBehaviour
	{
		private IMission mission;

		private MissionCell missionCell;
		private IList<TweeningMissionStamp> stamps;
		private IEnumerator<TweeningMissionStamp> stampEnumerator;

		private AlphaTweenSprite alphaTweener;
		private AlphaTweenSprite.OnTweenFinished onTweenedHideFinished;

		void Awake()
		{
			missionCell = gameObject.GetComponent<MissionCell>();
			alphaTweener = gameObject.AddComponent<AlphaTweenSprite>();
		}

		private void Init(IMission mission)
		{
			// This is a reference comparison, so showing the same mission again keeps both the
			// stamp progress and the fade state.
			if (this.mission != mission) 
			{
				this.mission = mission;
				UpdateCellForNextMission();
			}
		}

		private void UpdateCellForNextMission()
		{
			missionCell.SetMission(mission);
			stamps = missionCell.GetStampsInPattern();
			stampEnumerator = stamps.GetEnumerator();
			RepositionStamps();
			alphaTweener.Reset();
		}

		private void RepositionStamps()
		{
			foreach (var stamp in stamps)
			{
				stamp.ResetPosition();
			}
		}

		public void TweenedShow(IMission mission, AlphaTweenSprite.OnTweenFinished onTweenedShowFinished)
		{
			Show();
			Init(mission);

			if(alphaTweener.DidNotTweenYet())
			{
				alphaTweener.TweenIn(onTweenedShowFinished);
			}
			else
			{
				onTweenedShowFinished();
			}
		}

		public void TweenedHide(AlphaTweenSprite.OnTweenFinished p_onTweenedHideFinished)
		{
			onTweenedHideFinished = p_onTweenedHideFinished;
			alphaTweener.TweenOut(onTweenedHideFinished);
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void TweenMissionStampToRankStamp(GameObject rankStamp)
		{
			// Once the stamps run out, further calls do nothing.
			if (stampEnumerator.MoveNext()) 
			{
				stampEnumerator.Current.TweenToRankStamp(rankStamp);
			}
		}
	}
