// Stand-in for UnityScript.Lang.UnityRuntimeServices (the UnityScript runtime of Unity, not shipped with the
// game's code): GetEnumerator and Update, as the decompiled UnityScript "for (var go in list)" loops in
// EnemyArea_TimeAttack and Dunger_ZakoSpwan_Dengeon_Attack call them. Equals(a, b) is object.Equals.
using System.Collections;

namespace UnityScript.Lang {
	public class UnityRuntimeServices {
		// The enumerator of a "for in" loop: a list is walked by index so that Update can write the loop
		// variable back into it; anything else enumerable (a Transform gives its children) by its own enumerator.
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null)
				return new object[0].GetEnumerator();
			IEnumerator enumerator = obj as IEnumerator;
			if (enumerator != null)
				return enumerator;
			IList list = obj as IList;
			if (list != null && !list.IsReadOnly)
				return new ListUpdateableEnumerator(list);
			IEnumerable enumerable = obj as IEnumerable;
			if (enumerable != null)
				return enumerable.GetEnumerator();
			return new object[] { obj }.GetEnumerator();
		}

		// UnityScript calls this after the loop variable may have changed (a struct element is a copy):
		// the new value is stored back in the list or array at the current place. Other enumerations (a
		// Transform's children) hold references, so there is nothing to write back.
		public static void Update(IEnumerator enumerator, object newValue)
		{
			ListUpdateableEnumerator listEnumerator = enumerator as ListUpdateableEnumerator;
			if (listEnumerator != null)
				listEnumerator.Update(newValue);
		}

		private class ListUpdateableEnumerator : IEnumerator {
			private readonly IList list;
			private int index = -1;

			public ListUpdateableEnumerator(IList list)
			{
				this.list = list;
			}

			public object Current { get { return list[index]; } }

			public bool MoveNext()
			{
				index++;
				return index < list.Count;
			}

			public void Reset()
			{
				index = -1;
			}

			public void Update(object newValue)
			{
				if (index >= 0 && index < list.Count && !ReferenceEquals(list[index], newValue))
					list[index] = newValue;
			}
		}
	}
}
