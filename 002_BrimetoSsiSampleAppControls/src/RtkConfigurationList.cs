using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brimeto.Ssi.SampleApp.Controls
{
	/// <summary>
	/// The collection of RtkConfiguration is a class instead of a list to be able to serialize the whole list.
	/// </summary>
	[XmlRoot("RtkConfigurations")]
	public class RtkConfigurationList : IList<RtkConfiguration>
	{
		/// <summary>
		/// XmlSerializer only handles public members, so this attribute on a private field has no
		/// effect on what is written.
		/// </summary>
		[XmlElement("RtkConfiguration")]
		private List<RtkConfiguration> _items;

		/// <summary>
		/// Internal constructor; XmlSerializer can still build the instance because the type has a
		/// parameterless constructor.
		/// </summary>
		internal RtkConfigurationList()
		{
			_items = new List<RtkConfiguration>();
		}

		#region IList implementation

		public void Clear()
		{
			_items.Clear();
		}

		public bool Contains(RtkConfiguration item)
		{
			return _items.Contains(item);
		}

		public void CopyTo(RtkConfiguration[] array, int arrayIndex)
		{
			_items.CopyTo(array, arrayIndex);
		}

		public void Add(RtkConfiguration item)
		{
			_items.Add(item);
		}

		public bool Remove(RtkConfiguration rtkConfiguration)
		{
			return _items.Remove(rtkConfiguration);
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public bool IsReadOnly
		{
			// The list is always writable.
			get { return false; }
		}

		public int IndexOf(RtkConfiguration item)
		{
			return _items.IndexOf(item);
		}

		public void Insert(int index, RtkConfiguration item)
		{
			_items.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			_items.RemoveAt(index);
		}

		public RtkConfiguration this[int index]
		{
			get { return _items[index]; }
			set { _items[index] = value; }
		}

		public IEnumerator<RtkConfiguration> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region Extensions

		/// <summary>
		/// Searchig in a collection and returns the first element that matches the conditions defined by the specified predicate
		/// </summary>
		/// <param name="findFunc">Predicate.</param>
		/// <returns>Returns null if no object was found.</returns>
		public RtkConfiguration Find(Func<RtkConfiguration, bool> findFunc)
		{
			return _items.Find(delegate(RtkConfiguration configuration)
			{
				return findFunc.Invoke(configuration);
			});
		}

		#endregion Extensions
	}
}
