/*
 * Maps an input module's value onto a terraced profile defined by ascending control points. The
 * value is placed between its two neighbouring points and eased from one toward the other by the
 * square of its relative position. The inverted flag flips the easing direction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LibNoise.Unity.Operator
{
	/// <summary>
	/// The height of the input module is used either directly to form a terraced profile, or to s-curve smoothly to form a terraced profile.
	/// </summary>
	public class Terrace : ModuleBase
	{
		private readonly List<double> m_data = new List<double>();
		private bool m_inverted;

		public Terrace() : base(1)
		{
		}

		public Terrace(bool inverted, ModuleBase input) : base(1)
		{
			m_modules[0] = input;

			IsInverted = inverted;
		}

		public int ControlPointCount {
			get { return m_data.Count; }
		}

		public List<double> ControlPoints {
			get { return m_data; }
		}

		public bool IsInverted {
			get { return m_inverted; }
			set { m_inverted = value; }
		}

		/// <summary>
		/// Skips duplicates and re-sorts after every call, which keeps the list ascending for
		/// GetValue's search.
		/// </summary>
		public void Add(double input)
		{
			if (!m_data.Contains(input))
			{
				m_data.Add(input);
			}

			m_data.Sort((lhs, rhs) => lhs.CompareTo(rhs));
		}

		public void Clear()
		{
			m_data.Clear();
		}

		public void Generate(int steps)
		{
			if(steps < 2)
				throw new ArgumentException();

			Clear();

			// Dividing by steps - 1 is why fewer than 2 steps throws. For 5 steps this is 0.5,
			// giving the points -1, -0.5, 0, 0.5 and 1.
			double stepSize = 2.0 / (steps - 1.0);
			double input = -1.0;

			for(int i = 0; i < steps; i++)
			{
				Add(input);
				input += stepSize;
			}
		}

		public override double GetValue(double x, double y, double z)
		{
			double value = m_modules[0].GetValue(x, y, z);
			int i = 0;

			for(; i < m_data.Count; i++)
			{
				if(value < m_data[i])
					break;
			}

			// A value below the first point, or at or above the last, clamps both indices to the
			// same end and returns that point. With points -1, 0, 1 and a value of 0.5, the
			// indices are 1 and 2, and alpha is 0.5, squared to 0.25.
			int index0 = Mathf.Clamp(i - 1, 0, m_data.Count - 1);
			int index1 = Mathf.Clamp(i, 0, m_data.Count - 1);

			if(index0 == index1)
				return m_data[index1];

			double value0 = m_data[index0];
			double value1 = m_data[index1];

			double alpha = (value - value0) / (value1 - value0);
			if(m_inverted)
			{
				alpha = 1.0 - alpha;

				double swap = value0;
				value0 = value1;
				value1 = swap;
			}

			alpha *= alpha;
			return Utils.InterpolateLinear(value0, value1, alpha);
		}
	}
}
