using UnityEngine;

namespace Core
{
	/// <summary>
	/// Base of the game's behaviours: reaches the game and hears every change of its state.
	/// </summary>
	public class BaseBehaviour : MonoBehaviour
	{
		protected States state;

		/// <summary>
		/// Looked up when first used: pooled panels wake in the loader scene, where "_Game" does not
		/// exist yet.
		/// </summary>
		protected Game game
		{
			get { return Game.GetGame(); }
		}

		public States GetState()
		{
			return state;
		}

		/// <summary>
		/// Sets the game's state, then tells the game and every live behaviour. Nothing registers in
		/// Awake, since Game and Weather hide it.
		/// </summary>
		public void SetState(States s)
		{
			Game g = game;
			g.state = s;
			g.OnChangeState(s);
			foreach (BaseBehaviour b in FindObjectsOfType(typeof(BaseBehaviour)))
			{
				if (b != g)
				{
					b.OnChangeState(s);
				}
			}
		}

		protected virtual void OnChangeState(States s)
		{
		}

		protected virtual void Awake()
		{
		}

		protected virtual void OnEnable()
		{
		}
	}
}
