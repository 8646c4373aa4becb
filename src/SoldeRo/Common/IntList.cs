/*
 * Growable int list on a 16-slot array that doubles when full; values can only be appended, read
 * by index or copied out.
 */
using System;

namespace SoldeRo.Common
{
	internal class IntList
	{
		private int[] items;

		private int count;

		public int Count
		{
			get
			{
				return this.count;
			}
		}

		public int this[int index]
		{
			get
			{
				return this.items[index];
			}
		}

		public IntList()
		{
			this.items = new int[16];
		}

		public int Add(int value)
		{
			if (this.count == this.items.Length)
			{
				int[] array = new int[this.count * 2];
				Array.Copy(this.items, 0, array, 0, this.count);
				this.items = array;
			}
			this.items[this.count] = value;
			// Returns the new value's index; the 17th add doubles 16 slots to 32.
			return this.count++;
		}

		public int[] ToArray()
		{
			int[] array = new int[this.count];
			Array.Copy(this.items, 0, array, 0, this.count);
			return array;
		}

		internal static bool AlwaysTrue()
		{
			return true;
		}

		internal static bool AlwaysFalse()
		{
			return false;
		}
	}
}
