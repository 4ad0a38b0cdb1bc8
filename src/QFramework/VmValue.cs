/*
 * Every set of Value, even to the same value, stores it and raises PropertyChanged with the name
 * "Value". The typed subclasses only add constructors for a starting value.
 */
using System.ComponentModel;
using UnityEngine;

namespace QFramework
{
	/// <summary>
	/// A bindable value: setting Value raises PropertyChanged("Value"), which the bindings follow.
	/// </summary>
	public class VmValue<T> : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private T mValue;

		public VmValue()
		{
		}

		public VmValue(T value)
		{
			// A starting value set here raises no change, since the field is written directly.
			mValue = value;
		}

		public T Value
		{
			get { return mValue; }
			set
			{
				mValue = value;
				Update();
			}
		}

		/// <summary>
		/// Raises the change again with the current value.
		/// </summary>
		public void Update()
		{
			// With no listener bound, the event is null and nothing is raised.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
		}
	}

	public class VmString : VmValue<string>
	{
		public VmString()
		{
		}

		public VmString(string value) : base(value)
		{
		}
	}

	public class VmBool : VmValue<bool>
	{
		public VmBool()
		{
		}

		public VmBool(bool value) : base(value)
		{
		}
	}

	public class VmInt : VmValue<int>
	{
		public VmInt()
		{
		}

		public VmInt(int value) : base(value)
		{
		}
	}

	public class VmFloat : VmValue<float>
	{
		public VmFloat()
		{
		}

		public VmFloat(float value) : base(value)
		{
		}
	}

	public class VmVec3 : VmValue<Vector3>
	{
		public VmVec3()
		{
		}

		public VmVec3(float x, float y, float z) : base(new Vector3(x, y, z))
		{
		}
	}
}
