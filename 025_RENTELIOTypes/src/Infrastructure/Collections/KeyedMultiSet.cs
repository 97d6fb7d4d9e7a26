using System;
using System.Collections;
using System.Collections.Generic;


namespace RENTELIO.Types.Infrastructure.Collections
{
	// <summary>
	// Represents a balanced binary tree collection of linear collections of unique keyset elements which are themselves of a common type.
	// Because each element has a key an instance of this type behaves more like a database table than a list.
	// The add, remove, and update operations have O(log n) worst-case runtime complexity, i.e. they scale well with data size.
	// Searching is done by key only in O(log n) time.  All other operations are O(n).  Enumeration returns the elements in key order.
	// </summary>
	public sealed class KeyedMultiSet<K, T, C> : ICollection<T>
		where K : IComparable<K>
		where T : IKeyedType<K>
		where C : ICollection<T>, new()
	{
		// Doubly linked tree node
		private sealed class Node
		{
			/// <summary>
			/// Never empty while the node is in the tree. Remove drops the key as soon as its
			/// collection becomes empty.
			/// </summary>
			public C Items;        // collection of items with the same key, stored in this node
			public K Key;          // key common to all items stored at this node
			public Node Parent;    // parent node, must be NULL if and only if this is the root
			public Node Left;      // left child node, must be NULL if there is no left child
			public Node Right;     // right child node, must be NULL if there is no right child
			/// <summary>
			/// Between -1 and 1 once any Add or RemoveKey has finished. It reaches ±2 only briefly
			/// during rebalancing.
			/// </summary>
			public int Balance;    // cached subtree height difference between right and left side

			public Node(T item)
			{
				this.Items = new C();
				this.Key = item.Key;
				this.Items.Add(item);
			}

			public Node(T item, Node parent)
				: this(item)
			{
				this.Parent = parent;
			}
		}

		private Node _Root;  // root node of the tree, must be NULL if and only if the set is empty
		private int _Count;  // cached number of elements stored in the set

		// find top node
		private Node _Top
		{
			// Leftmost node, which holds the smallest key. Null when the set is empty.
			get
			{
				var node = _Root;
				if (node != null)
					while (node.Left != null)
						node = node.Left;
				return node;
			}
		}

		// create an empty set with default comparer
		public KeyedMultiSet() { }

		// <summary>
		// Adds an element to the set.  This method requires O(log n) comparisons and at most two rotations where n is the number of elements in the set.
		// </summary>
		// <exception cref="System.ArgumentNullException">If the Key property of the specified element or the element itself is NULL.</exception>
		public void Add(T item)
		{
			if (item == null || item.Key == null)
				throw new ArgumentNullException();

			// see if anything's there yet
			var node = _Root;
			// An empty tree gets the item as its root. The count is still incremented at the end
			// of Add.
			if (node == null)
				_Root = new Node(item);

			// insert as leaf and then fixup balance factors on the way back up
			else
			{
				// This loop only searches. Every path that reaches the bottom of its body ends at
				// the break below.
				while (true)
				{
					// search for position
					var d = item.Key.CompareTo(node.Key);

					// descend left if appropriate
					if (d < 0)
					{
						if (node.Left != null)
						{
							node = node.Left;
							continue;
						}

						node.Left = new Node(item, node);
						// The new leaf went on the left, so this node tilts left. The unwind loop
						// below checks whether the subtree grew taller.
						node.Balance--;
					}

					// add to existing node
					else if (d == 0)
					{
						// A duplicate key only extends the node's collection. The tree shape is
						// unchanged, so no rebalancing is needed.
						node.Items.Add(item);
						_Count++;
						return;
					}

					// descend right if appropriate
					else
					{
						if (node.Right != null)
						{
							node = node.Right;
							continue;
						}

						node.Right = new Node(item, node);
						node.Balance++;
					}

					// unwind fixing up balance factors
					while (node.Balance != 0 && node.Parent != null)
					{
						// update the parent
						var parent = node.Parent;
						// Which side of the parent the taller child is on decides the direction of
						// the parent's balance change.
						if (node == parent.Left)
							parent.Balance--;
						else
							parent.Balance++;
						node = parent;

						// see if we're in balance
						var balance = node.Balance;
						// The left subtree is two levels taller, so a rotation is required.
						if (balance == -2)
						{
							// 2,-1 case - need right rotate
							var left = node.Left;
							// Left child leans the same way as node, so a single right rotation
							// restores balance.
							if (left.Balance == -1)
							{
								// The left child takes node's place under node's former parent, or
								// becomes the root.
								left.Parent = parent = node.Parent;
								if (parent == null)
									_Root = left;
								else if (node == parent.Left)
									parent.Left = left;
								else
									parent.Right = left;
								node.Left = left.Right;
								if (node.Left != null)
									node.Left.Parent = node;
								left.Right = node;
								node.Parent = left;
								// After a single rotation both nodes are level and the subtree is
								// back to its pre-insert height. Nothing above changes.
								left.Balance = node.Balance = 0;
							}

							// 2,1 case - need left-right rotate
							else
							{
								// Left child leans right, so its right child temp is lifted above
								// both left and node.
								var temp = left.Right;
								temp.Parent = parent = node.Parent;
								if (parent == null)
									_Root = temp;
								else if (node == parent.Left)
									parent.Left = temp;
								else
									parent.Right = temp;
								left.Right = temp.Left;
								if (left.Right != null)
									left.Right.Parent = left;
								node.Left = temp.Right;
								if (node.Left != null)
									node.Left.Parent = node;
								temp.Left = left;
								temp.Right = node;
								left.Parent = node.Parent = temp;

								// temp's old balance decides where its two subtrees went. For
								// example, -1 means temp's taller subtree moved under left, so
								// node is left one shorter on its left side, giving +1.
								if (temp.Balance == -1)  // new node is fully in
								{
									left.Balance = 0;
									node.Balance = 1;
								}
								else if (temp.Balance == 0)  // middle node is inserted node
								{
									left.Balance = node.Balance = 0;
								}
								else  // new node is fully in
								{
									left.Balance = -1;
									node.Balance = 0;
								}
								temp.Balance = 0;
							}
							// A rotation after an insert always restores the prior height, so
							// unwinding can stop.
							break;
						}

						// positive case - need left rotate
						if (balance == 2)
						{
							// 2,1 case - need left rotate
							var right = node.Right;
							// Mirror of the right-rotate case.
							if (right.Balance == 1)
							{
								right.Parent = parent = node.Parent;
								if (parent == null)
									_Root = right;
								else if (node == parent.Left)
									parent.Left = right;
								else
									parent.Right = right;
								node.Right = right.Left;
								if (node.Right != null)
									node.Right.Parent = node;
								right.Left = node;
								node.Parent = right;
								right.Balance = node.Balance = 0;
							}

							// 2,-1 case - need right-left rotate
							else
							{
								// Mirror of the left-right case: temp is lifted above node and
								// right.
								var temp = right.Left;
								temp.Parent = parent = node.Parent;
								if (parent == null)
									_Root = temp;
								else if (node == parent.Left)
									parent.Left = temp;
								else
									parent.Right = temp;
								right.Left = temp.Right;
								if (right.Left != null)
									right.Left.Parent = right;
								node.Right = temp.Left;
								if (node.Right != null)
									node.Right.Parent = node;
								temp.Right = right;
								temp.Left = node;
								right.Parent = node.Parent = temp;

								if (temp.Balance == 1)  // new node is fully in
								{
									right.Balance = 0;
									node.Balance = -1;
								}
								else if (temp.Balance == 0)  // middle node is inserted node
								{
									right.Balance = node.Balance = 0;
								}
								else  // new node is fully in
								{
									right.Balance = 1;
									node.Balance = 0;
								}
								temp.Balance = 0;
							}
							break;
						}
					}
					// Reached after the leaf is attached and balances are settled. Duplicate keys
					// return early and never get here.
					break;  // loop is just for searching the position, exiting here leads to the count update below
				}
			}
			_Count++;
		}

		// <summary>
		// Removes all elements from the set.
		// </summary>
		public void Clear()
		{
			_Root = null;
			_Count = 0;
		}

		// <summary>
		// Determines whether the set contains the specified element.
		// Searching is performed efficiently in O(log n) time.
		// </summary>
		// <exception cref="System.Argument">If the Key property of the specified element or the element itself is NULL.</exception>
		bool ICollection<T>.Contains(T item)
		{
			if (item == null)
				throw new ArgumentNullException();
			return ContainsKey(item.Key);
		}

		// <summary>
		// Copies the elements of the set to an array, starting at a particular array index.
		// </summary>
		/// <exception cref="System.ArgumentNullException">If the specified array is NULL.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">If the specified array index is less than zero or greater than or equal to the length of the array.</exception>
		/// <exception cref="System.ArgumentException">If the specified array does not have enough available room at the specified index to hold the elements of the set.</exception>
		/// <remarks>The elements of the set are copied to the specified array in ascending order.</remarks>
		public void CopyTo(T[] array, int arrayIndex)
		{
			// validate arguments
			if (array == null)
				throw new ArgumentNullException();

			var node = _Root;
			if (node == null)
				return;  // nothing

			// check bounds
			if (arrayIndex < 0 || arrayIndex >= array.Length)
				throw new ArgumentOutOfRangeException();
			// Needs room for every item, not just one per key.
			if (array.Length - arrayIndex < _Count)
				throw new ArgumentException();

			// find top level node, not one to the left below the root
			while (node.Left != null)
				node = node.Left;

			// traverse, copying, without recursion
			while (true)
			{
				// copy all the items in the node
				node.Items.CopyTo(array, arrayIndex);
				// Each node can hold several items, so the index advances by that node's count.
				arrayIndex += node.Items.Count;

				// move to next sibling
				if (node.Right != null)
				{
					// The in-order successor is the leftmost node of the right subtree.
					node = node.Right;
					while (node.Left != null)
						node = node.Left;
				}

				// if no sibling, find a node that has a right sibling that is not null
				else
				{
					while (true)
					{
						// all done?
						if (node.Parent == null)
							return;
						// Coming up from a right child means the parent was already copied, so
						// keep climbing.
						if (node == node.Parent.Right)
							node = node.Parent;  // node hasn't been visited yet
						else
							break;  // has been visited, but parent hasn't
					}
					// Coming up from a left child means the parent is next in order.
					node = node.Parent;
				}
			}
		}

		// <summary>
		// Gets the number of elements contained in the set.
		// Because the count is cached this operation runs in constant time.
		// </summary>
		public int Count
		{
			get
			{
				return _Count;
			}
		}

		// <summary>
		// Gets a value indicating whether the set is read-only.
		// This derivation is not read-only, so it always returns false.
		// </summary>
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		// <summary>
		// Removes the specified element from the set.  This method requires O(log n) time to find the element and an additional O(log n) time to perform any
		// necessary rebalancing where n is the number of elements in the set.
		// </summary>
		/// <exception cref="System.ArgumentNullException">If the Key property of the specified element or the element itself is NULL.</exception>
		/// <returns>True if the element is successfully found and removed; otherwise, false.  This method returns false if the specified element is not found in the collection.</returns>
		bool ICollection<T>.Remove(T item)
		{
			if (item == null)
				throw new ArgumentNullException();

			C items;
			// Only the item's own key collection is searched. The removal itself uses C.Remove and
			// that collection's equality.
			if (TryGetValue(item.Key, out items))
			{
				if (items.Remove(item))
				{
					_Count--;
					// An empty collection must not stay in the tree, so its key node is removed.
					// _Count has already dropped by one here, and RemoveKey subtracts nothing
					// further because the node now holds zero items.
					if (items.Count == 0)
						RemoveKey(item.Key);
					return true;
				}
			}
			return false;
		}

		// <summary>
		// Returns an enumerator that enumerates the items of the set in ascending order.
		// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			return new AscendingOrderEnumerator(this);
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return new AscendingOrderEnumerator(this);
		}

		// random access of items, throws KeyNotFoundException
		public C this[K key]
		{
			get
			{
				if (key == null)
					throw new ArgumentNullException();
				var node = _Root;
				while (node != null)
				{
					var d = key.CompareTo(node.Key);

					// see if we're on the left somewhere
					if (d < 0)
						node = node.Left;

					// see if we're on the right somewhere
					else if (d > 0)
						node = node.Right;

					// found it
					else
						return node.Items;
				}
				// A missing key throws instead of returning null or an empty collection.
				throw new KeyNotFoundException();
			}
		}

		// <summary>
		// Attempts to get the value of the element having the specified key.  This operation is performed efficiently in O(log n) time.
		// </summary>
		/// <exception cref="System.ArgumentNullException">If the specified key is NULL.</exception>
		public bool TryGetValue(K key, out C items)
		{
			if (key == null)
				throw new ArgumentNullException();

			var node = _Root;
			while (node != null)
			{
				var d = key.CompareTo(node.Key);

				// see if we're on the left somewhere
				if (d < 0)
					node = node.Left;

				// see if we're on the right somewhere
				else if (d > 0)
					node = node.Right;

				// found it
				else
				{
					items = node.Items;
					return true;
				}
			}

			// On a miss the out value is default(C), which is null when C is a class.
			items = default(C);
			return false;
		}

		// <summary>
		// Determines whether the set contains an element having the specified key.  This operation is performed efficiently in O(log n) time.
		// </summary>
		/// <exception cref="System.ArgumentNullException">If the specified key is NULL.</exception>
		public bool ContainsKey(K key)
		{
			if (key == null)
				throw new ArgumentNullException();

			var node = _Root;
			while (node != null)
			{
				var d = key.CompareTo(node.Key);

				// see if we're on the left somewhere
				if (d < 0)
					node = node.Left;

				// see if we're on the right somewhere
				else if (d > 0)
					node = node.Right;

				// found it
				else
					return true;
			}
			return false;
		}

		// <summary>
		// Removes the element having the specified key from the set.  This operation is performed efficiently in O(log n) time.
		// </summary>
		/// <exception cref="System.ArgumentNullException">If the specified key is NULL.</exception>
		/// <returns>True if the element is successfully found and removed; otherwise, false.  This method returns false if the specified key is not found in the collection.</returns>
		public bool RemoveKey(K key)
		{
			// validate arguments
			if (key == null)
				throw new ArgumentNullException();

			// find the node
			var node = _Root;
			while (node != null)
			{
				var d = key.CompareTo(node.Key);

				// see if it's on the left
				if (d < 0)
					node = node.Left;

				// see if it's on the right
				else if (d > 0)
					node = node.Right;

				// found it
				else
					break;
			}
			if (node == null)
				return false;

			// no direct right child - hook up left, update parent, and maybe exit
			Node parent;
			bool leftSide;
			// Case 1: no right child. The left child, possibly null, takes node's place, and that
			// side of the parent shrinks.
			if (node.Right == null)
			{
				if (node.Left != null)
					node.Left.Parent = node.Parent;
				if (node.Parent == null)
				{
					// Removing the root has no ancestors to rebalance.
					_Root = node.Left;
					_Count -= node.Items.Count;
					return true;
				}

				// set balance factor in parent
				leftSide = node == node.Parent.Left;
				if (leftSide)
					node.Parent.Left = node.Left;
				else
					node.Parent.Right = node.Left;
				parent = node.Parent;
			}

			// no right child's left child - hook up right child's right child, hook up left child, update parent, match balances
			else if (node.Right.Left == null)
			{
				if (node.Left != null)
				{
					node.Left.Parent = node.Right;
					node.Right.Left = node.Left;
				}
				node.Right.Balance = node.Balance;
				node.Right.Parent = node.Parent;
				if (node.Parent == null)
					_Root = node.Right;
				else if (node == node.Parent.Left)
					node.Parent.Left = node.Right;
				else
					node.Parent.Right = node.Right;
				parent = node.Right;
				leftSide = false;
			}
			else
			{
				// i.e., min of right side
				var min = node.Right.Left;
				while (min.Left != null)
					min = min.Left;

				// hook min's parent's left to min's right and min's right to node's right
				if (node.Left != null)
				{
					node.Left.Parent = min;
					min.Left = node.Left;
				}
				// min is detached first, and its right child moves into min's old slot.
				min.Parent.Left = min.Right;
				if (min.Right != null)
					min.Right.Parent = min.Parent;
				node.Right.Parent = min;
				min.Right = node.Right;

				// update parent property on min's parent, save a parent pointer for later, and hook node's parent to min
				parent = min.Parent;
				min.Balance = node.Balance;
				min.Parent = node.Parent;
				if (node.Parent == null)
					_Root = min;
				else if (node == node.Parent.Left)
					node.Parent.Left = min;
				else
					node.Parent.Right = min;
				leftSide = true;
			}

			// walk up the tree updating balance factors, rotating where needed
			while (true)
			{
				if (leftSide)
				{
					// update balance factor and possibly exit
					parent.Balance++;
					// Balance changed from 0 to ±1, so the subtree height is unchanged and the
					// walk stops.
					if (parent.Balance == 1)
						break;
					if (parent.Balance == 2)
					{
						var sib = parent.Right;
						// Sibling leans the opposite way, so a double rotation is needed and the
						// subtree ends one level shorter.
						if (sib.Balance == -1)
						{
							var temp = sib.Left;
							temp.Parent = parent.Parent;
							if (parent.Parent == null)
								_Root = temp;
							else if (parent.Parent.Left == parent)
								parent.Parent.Left = temp;
							else
								parent.Parent.Right = temp;
							sib.Left = temp.Right;
							if (sib.Left != null)
								sib.Left.Parent = sib;
							parent.Right = temp.Left;
							if (parent.Right != null)
								parent.Right.Parent = parent;
							temp.Right = sib;
							temp.Left = parent;
							sib.Parent = parent.Parent = temp;
							// temp's old balance splits its subtrees between parent and sib, as in
							// the insert double rotation.
							if (temp.Balance == 1)
							{
								sib.Balance = 0;
								parent.Balance = -1;
							}
							else if (temp.Balance == 0)
							{
								sib.Balance = parent.Balance = 0;
							}
							else
							{
								sib.Balance = 1;
								parent.Balance = 0;
							}
							temp.Balance = 0;
							// The rotated subtree shrank, so continue from its new top.
							parent = temp;
						}
						else
						{
							sib.Parent = parent.Parent;
							if (parent.Parent != null)
							{
								if (parent.Parent.Left == parent)
									parent.Parent.Left = sib;
								else
									parent.Parent.Right = sib;
							}
							else
								_Root = sib;
							parent.Right = sib.Left;
							if (parent.Right != null)
								parent.Right.Parent = parent;
							sib.Left = parent;
							parent.Parent = sib;
							// The sibling was level, so after the rotation the height is
							// unchanged. Stop here.
							if (sib.Balance == 0)
							{
								sib.Balance = -1;
								parent.Balance = 1;
								break;
							}
							else
							{
								// The height shrank by one, so the walk continues upward from sib.
								sib.Balance = parent.Balance = 0;
								parent = sib;
							}
						}
					}
				}
				else
				{
					// update balance factor and possibly exit
					parent.Balance--;
					// Mirror of the left-side update.
					if (parent.Balance == -1)
						break;
					if (parent.Balance == -2)
					{
						var sib = parent.Left;
						// Mirror of the double rotation above.
						if (sib.Balance == 1)
						{
							var temp = sib.Right;
							temp.Parent = parent.Parent;
							if (parent.Parent == null)
								_Root = temp;
							else if (parent.Parent.Left == parent)
								parent.Parent.Left = temp;
							else
								parent.Parent.Right = temp;
							sib.Right = temp.Left;
							if (sib.Right != null)
								sib.Right.Parent = sib;
							parent.Left = temp.Right;
							if (parent.Left != null)
								parent.Left.Parent = parent;
							temp.Left = sib;
							temp.Right = parent;
							sib.Parent = parent.Parent = temp;
							if (temp.Balance == -1)
							{
								sib.Balance = 0;
								parent.Balance = 1;
							}
							else if (temp.Balance == 0)
							{
								sib.Balance = parent.Balance = 0;
							}
							else
							{
								sib.Balance = -1;
								parent.Balance = 0;
							}
							temp.Balance = 0;
							parent = temp;
						}
						else
						{
							sib.Parent = parent.Parent;
							if (parent.Parent != null)
							{
								if (parent.Parent.Left == parent)
									parent.Parent.Left = sib;
								else
									parent.Parent.Right = sib;
							}
							else
								_Root = sib;
							parent.Left = sib.Right;
							if (parent.Left != null)
								parent.Left.Parent = parent;
							sib.Right = parent;
							parent.Parent = sib;
							// Mirror case where the sibling was level, so the height is unchanged.
							if (sib.Balance == 0)
							{
								sib.Balance = 1;
								parent.Balance = -1;
								break;
							}
							else
							{
								sib.Balance = parent.Balance = 0;
								parent = sib;
							}
						}
					}
				}

				// move up the tree if we're not done
				if (parent.Parent == null)
					break;
				// Records which side of the next ancestor shrank before moving up.
				leftSide = parent == parent.Parent.Left;
				parent = parent.Parent;
			}
			// The whole key's collection goes at once, so the count drops by all its items.
			_Count -= node.Items.Count;
			return true;
		}

		// sorted in ascending order (by key) enumerator for balanced binary tree
		private struct AscendingOrderEnumerator : IEnumerator<T>
		{
			private KeyedMultiSet<K, T, C> _Owner;  // set being enumerated
			private Node _NextNode;  // node to start enumerating next time
			/// <summary>
			/// The enumerator stays one item ahead. This is already positioned on the item that
			/// MoveNext will return next.
			/// </summary>
			private IEnumerator<T> _NextMember;  // sequenece to start enumerating next time
			private T _Current;  // current element in the enumeration

			public T Current
			{
				get
				{
					return _Current;
				}
			}
			object IEnumerator.Current
			{
				get
				{
					return _Current;
				}
			}

			private void FindNext()
			{
				// the idea here is to find the next element, or if we don't find one on the way just find
				// a node that has one and its first element will be the answer, and save the is one so that
				// the next call can begin where we left off
				while (!_NextMember.MoveNext())
				{
					if (_NextNode.Right == null)
					{
						// Climbs while coming up from a right child. Leaving the root that way
						// yields null.
						while (_NextNode.Parent != null && _NextNode == _NextNode.Parent.Right)
							_NextNode = _NextNode.Parent;
						_NextNode = _NextNode.Parent;
					}
					else
					{
						_NextNode = _NextNode.Right;
						while (_NextNode.Left != null)
							_NextNode = _NextNode.Left;
					}
					if (_NextNode == null)
						break;  // all done
					// A new node's enumerator starts before its first item, so the loop
					// condition's MoveNext positions it.
					_NextMember = _NextNode.Items.GetEnumerator();
				}
			}

			// advances the enumerator to the next element of the collection
			bool IEnumerator.MoveNext()
			{
				// Being done is signalled by _NextNode alone. _NextMember still holds the last
				// item.
				if (_NextNode == null)
					return false;  // done
				// Takes the pre-fetched item, then fetches the one after it.
				_Current = _NextMember.Current;
				FindNext();
				return true;  // read an item
			}

			// sets the enumerator to its initial position, which is before the first element in the collection.
			void IEnumerator.Reset()
			{
				_NextNode = _Owner._Root;
				_NextMember = null;
				if (_NextNode != null)
				{
					while (_NextNode.Left != null)
						_NextNode = _NextNode.Left;  // bottom of the left side
					_NextMember = _NextNode.Items.GetEnumerator();
					// The first item is pre-fetched, the same way the constructor does it.
					FindNext();
				}
				_Current = default(T);
			}

			void IDisposable.Dispose()
			{
			}

			public AscendingOrderEnumerator(KeyedMultiSet<K, T, C> Owner)
			{
				_Owner = Owner;

				// start the node search in the left side or the bottom of the set
				_NextNode = Owner._Root;
				_Current = default(T);
				if (_NextNode != null)
				{
					while (_NextNode.Left != null)
						_NextNode = _NextNode.Left;

					// start the sequence search at the current node
					_NextMember = _NextNode.Items.GetEnumerator();

					// find the first one
					FindNext();  // child enumerators are never empty, so this is safe
				}
				else
					_NextMember = null;
			}
		}
	}
}
