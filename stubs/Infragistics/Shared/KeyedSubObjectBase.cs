// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: the keyed base of grid columns and tabs.

namespace Infragistics.Shared
{
	/// <summary>
	/// An object of a control (a grid column, a tab) that is found in its collection by key.
	/// Collections compare keys without regard to case.
	/// </summary>
	public abstract class KeyedSubObjectBase
	{
		private string key = string.Empty;

		/// <summary>
		/// The key the object is found by; never null.
		/// </summary>
		public virtual string Key
		{
			get { return key; }
			set { key = value ?? string.Empty; }
		}

		/// <summary>
		/// Returns the key, so a column's ToString() names its column.
		/// </summary>
		public override string ToString()
		{
			return Key;
		}
	}
}
