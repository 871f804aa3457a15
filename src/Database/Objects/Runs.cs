/*
 * Keeps the recorded runs in a list and stores them through PersistentObject under "runs". The
 * constructor loads them at once. Add saves right away, but Remove changes only the in-memory list
 * until Save is called again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Database.Objects
{
	public class Runs : PersistentObject
	{
		private List<Run> m_Runs;

		public Runs() : base("runs")
		{
			m_Runs = new List<Run>();
			Load();
		}

		public override void Load()
		{
			m_Runs.Clear();
			base.Load();
			if (reader == null)
				return;
			switch (version)
			{
				case 0:
					// Save writes the count before the runs, so Load reads exactly that many.
					int n_runs = reader.ReadInt32();
					for (int i = 0; i < n_runs; i++)
					{
						m_Runs.Add(new Run(reader));
					}
					break;
				default:
					break;
			}
		}

		public void Save()
		{
			base.Save(0);
			writer.Write(m_Runs.Count);
			foreach (Run run in m_Runs)
			{
				run.Save(writer);
			}
			SaveToDisc(true);
		}

		public void Add(Run run)
		{
			m_Runs.Add(run);
			Save ();
		}

		public void Remove(Run r)
		{
			m_Runs.Remove(r);
		}

		public List<Run> GetAll()
		{
			// Returns the live list, not a copy, so callers see and change the stored runs.
			return m_Runs;
		}
	}
}
