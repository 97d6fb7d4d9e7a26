using System;
using System.Collections;
using System.Collections.Generic;

namespace RENTELIO.Types.Infrastructure.Collections
{
  /// <summary>Represents an ordered collection of unique objects. This collection is based on a self-balancing binary tree.</summary>
  /// <typeparam name="K">A generic type representing the unique key type of item elements.</typeparam>
  /// <typeparam name="T">A generic type representing the item element type.</typeparam>
  /// <seealso cref="T:System.Collections.Generic.ICollection{T}" />
  public sealed class KeyedSet<K, T> : ICollection<T>, IEnumerable<T>, IEnumerable
    where K : IComparable<K>
    where T : IKeyedType<K>
  {
    private Node _Root;
    private int _Count;

    /// <summary>Gets top node.</summary>
    /// <value>Top <see cref="T:RENTELIO.Types.Infrastructure.Collections.KeyedSet`2.Node" /> object or <see langword="null" /> if collection is empty.</value>
    private Node _Top
    {
      get
      {
        // The leftmost node holds the smallest key; the result is null when the set is empty.
        Node node = this._Root;
        if (node != null)
        {
          while (node.Left != null)
            node = node.Left;
        }
        return node;
      }
    }

    /// <summary>Initializes a new instance of the <see cref="T:RENTELIO.Types.Infrastructure.Collections.KeyedSet`2" /> class.</summary>
    public KeyedSet()
    {
    }

    /// <summary>Adds single element to the collection.</summary>
    /// <param name="item">An instance of <typeparamref name="T" /> to be added to the collection.</param>
    /// <exception cref="T:System.ArgumentNullException">Supplied <paramref name="item" /> or its <see cref="P:RENTELIO.Types.Infrastructure.Collections.IKeyedType`1.Key" /> property is <see langword="null" />.</exception>
    /// <exception cref="T:System.ArgumentException">Supplied <paramref name="item" /> does not have unique <see cref="P:RENTELIO.Types.Infrastructure.Collections.IKeyedType`1.Key" /> value. An element with the same key already exists in the collection.</exception>
    /// <inheritdoc cref="M:System.Collections.Generic.ICollection`1.Add(`0)" />
    public void Add(T item)
    {
      // Casting to object lets the null check compile for unconstrained generic types; a
      // non-nullable value type never compares equal to null.
      if ((object) item == null || (object) item.Key == null)
        throw new ArgumentNullException();
      if (this._Root == null)
      {
        this._Root = new Node(item);
      }
      else
      {
        Node parent = this._Root;
        while (true)
        {
          int num = item.Key.CompareTo(parent.Item.Key);
          if (num < 0)
          {
            if (parent.Left != null)
            {
              parent = parent.Left;
            }
            else
            {
              parent.Left = new Node(item, parent);
              --parent.Balance;
              break;
            }
          }
          else
          {
            // Reaching here with num not greater than zero means the keys compare equal. The
            // exception is thrown before any node is linked, so the tree and count stay unchanged.
            if (num <= 0)
              throw new ArgumentException();
            if (parent.Right != null)
            {
              parent = parent.Right;
            }
            else
            {
              parent.Right = new Node(item, parent);
              ++parent.Balance;
              break;
            }
          }
        }
        // Balance is right height minus left height. A nonzero balance after an insert means this
        // subtree grew taller, so the parent's balance must change too. A zero balance means the
        // height is unchanged and the walk ends.
        while (parent.Balance != 0 && parent.Parent != null)
        {
          if (object.ReferenceEquals((object) parent.Parent.Left, (object) parent))
            --parent.Parent.Balance;
          else
            ++parent.Parent.Balance;
          parent = parent.Parent;
          // Left-heavy by two. If the left child leans left, a single right rotation is enough:
          // inserting 3, 2, 1 makes node 3 reach -2 with node 2 at -1, and node 2 becomes the top
          // with balance 0.
          if (parent.Balance == -2)
          {
            Node left = parent.Left;
            if (left.Balance == -1)
            {
              left.Parent = parent.Parent;
              if (parent.Parent == null)
                this._Root = left;
              else if (object.ReferenceEquals((object) parent.Parent.Left, (object) parent))
                parent.Parent.Left = left;
              else
                parent.Parent.Right = left;
              parent.Left = left.Right;
              if (parent.Left != null)
                parent.Left.Parent = parent;
              left.Right = parent;
              parent.Parent = left;
              left.Balance = 0;
              parent.Balance = 0;
            }
            else
            {
              Node right = left.Right;
              right.Parent = parent.Parent;
              if (parent.Parent == null)
                this._Root = right;
              else if (object.ReferenceEquals((object) parent.Parent.Left, (object) parent))
                parent.Parent.Left = right;
              else
                parent.Parent.Right = right;
              left.Right = right.Left;
              if (left.Right != null)
                left.Right.Parent = left;
              parent.Left = right.Right;
              if (parent.Left != null)
                parent.Left.Parent = parent;
              right.Left = left;
              right.Right = parent;
              left.Parent = right;
              parent.Parent = right;
              // The lifted node's old balance decides which side receives its shorter subtree; the
              // lifted node itself always ends balanced.
              if (right.Balance == -1)
              {
                left.Balance = 0;
                parent.Balance = 1;
              }
              else if (right.Balance == 0)
              {
                left.Balance = 0;
                parent.Balance = 0;
              }
              else
              {
                left.Balance = -1;
                parent.Balance = 0;
              }
              right.Balance = 0;
            }
            // After a rotation the subtree is back to its height before the insert, so no ancestor
            // needs updating.
            break;
          }
          // Mirror of the left case: right-heavy by two, with a single left rotation when the
          // right child leans right and a double rotation otherwise.
          if (parent.Balance == 2)
          {
            Node right = parent.Right;
            if (right.Balance == 1)
            {
              right.Parent = parent.Parent;
              if (parent.Parent == null)
                this._Root = right;
              else if (object.ReferenceEquals((object) parent.Parent.Left, (object) parent))
                parent.Parent.Left = right;
              else
                parent.Parent.Right = right;
              parent.Right = right.Left;
              if (parent.Right != null)
                parent.Right.Parent = parent;
              right.Left = parent;
              parent.Parent = right;
              right.Balance = 0;
              parent.Balance = 0;
            }
            else
            {
              Node left1 = right.Left;
              left1.Parent = parent.Parent;
              if (parent.Parent == null)
                this._Root = left1;
              else if (object.ReferenceEquals((object) parent.Parent.Left, (object) parent))
                parent.Parent.Left = left1;
              else
                parent.Parent.Right = left1;
              right.Left = left1.Right;
              if (right.Left != null)
                right.Left.Parent = right;
              parent.Right = left1.Left;
              if (parent.Right != null)
                parent.Right.Parent = parent;
              left1.Right = right;
              left1.Left = parent;
              right.Parent = left1;
              parent.Parent = left1;
              if (left1.Balance == 1)
              {
                right.Balance = 0;
                parent.Balance = -1;
              }
              else if (left1.Balance == 0)
              {
                right.Balance = 0;
                parent.Balance = 0;
              }
              else
              {
                right.Balance = 1;
                parent.Balance = 0;
              }
              left1.Balance = 0;
            }
            break;
          }
        }
      }
      // Count changes only after the node is linked in; both duplicate and null input throw
      // earlier.
      ++this._Count;
    }


    /// <inheritdoc />
    public void Clear()
    {
      // Dropping the root releases every node at once; no per-node cleanup is needed.
      this._Root = (Node) null;
      this._Count = 0;
    }


    /// <summary>Determines whether the collection contains item with specified key.</summary>
    /// <param name="item">An instance of <typeparamref name="T" /> to locate in the collection.</param>
    /// <returns><see langword="true" /> if at least one instance of <paramref name="item" /> is found in the collection; otherwise, <see langword="false" />.</returns>
    /// <exception cref="T:System.ArgumentNullException"> <paramref name="item" /> or its <see cref="P:RENTELIO.Types.Infrastructure.Collections.IKeyedType`1.Key" /> property is <see langword="null" />.</exception>
    bool ICollection<T>.Contains(T item)
    {
      // Only a null item is rejected here; a null Key is rejected by ContainsKey.
      if ((object) item == null)
        throw new ArgumentNullException();
      return this.ContainsKey(item.Key);
    }

    /// <summary>Copies the elements of the collection to an <see cref="T:System.Array" />, starting at a specified <see cref="T:System.Array" /> index.</summary>
    /// <param name="array">The one-dimensional <see cref="T:System.Array" /> that is the destination of the elements copied from the <see cref="T:RENTELIO.Types.Infrastructure.Collections.KeyedSet`2" />. The <see cref="T:System.Array" /> must have zero-based indexing.</param>
    /// <param name="arrayIndex">The zero-based index in <paramref name="array" /> at which copying begins.</param>
    /// <exception cref="T:System.ArgumentNullException"> <paramref name="array" /> is <see langword="null" />.</exception>
    /// <exception cref="T:System.ArgumentOutOfRangeException"> <paramref name="arrayIndex" /> is less than 0 or is greater than or equal to the <paramref name="array" /> <see cref="P:System.Array.Length" />.</exception>
    /// <exception cref="T:System.ArgumentException"> <paramref name="array" /> does not have enough space from <paramref name="arrayIndex" /> to <paramref name="array" /> <see cref="P:System.Array.Length" /> to accommodate all the items in the collection.</exception>
    public void CopyTo(T[] array, int arrayIndex)
    {
      if (array == null)
        throw new ArgumentNullException();
      Node node = this._Root;
      // An empty set returns before the index checks, so any arrayIndex is accepted when nothing
      // would be copied.
      if (node == null)
        return;
      if (arrayIndex < 0 || arrayIndex >= array.Length)
        throw new ArgumentOutOfRangeException();
      // The remaining space must fit every item. For example, Length 5 and arrayIndex 3 leave room
      // for 2, so a set of 3 throws.
      if (array.Length - arrayIndex < this._Count)
        throw new ArgumentException();
      while (node.Left != null)
        node = node.Left;
      while (true)
      {
        array[arrayIndex] = node.Item;
        // With no right child, the next item is the first ancestor reached from its left side.
        // Climbing past the root from the right side means the last item was written.
        if (node.Right == null)
        {
          while (true)
          {
            if (node.Parent != null)
            {
              if (!object.ReferenceEquals((object) node, (object) node.Parent.Right))
              {
                node = node.Parent;
                break;
              }
              node = node.Parent;
            }
            else
              return;
          }
        }
        else
        {
          // With a right child, the next item is the leftmost node of that right subtree.
          node = node.Right;
          while (node.Left != null)
            node = node.Left;
        }
        ++arrayIndex;
      }
    }

    /// <summary>Gets the number of elements contained in the collection.</summary>
    /// <value><see cref="T:System.Int32" /> containing the number of elements in the collection.</value>
    /// <inheritdoc />
    public int Count
    {
      get
      {
        return this._Count;
      }
    }

    /// <summary>Gets a value indicating whether the collection is read-only.</summary>
    /// <value>The value is always <see langword="false" />.</value>
    /// <inheritdoc />
    public bool IsReadOnly => false;

    /// <summary>Removes first instance of a specified object from the collection.</summary>
    /// <param name="item">An instance of <typeparamref name="T" /> to be removed from the collection.</param>
    /// <returns><see langword="true" /> if <paramref name="item" /> is successfully removed; otherwise, <see langword="false" />. This method also returns false if <paramref name="item" /> was not found in the collection.</returns>
    /// <exception cref="T:System.ArgumentNullException"> <paramref name="item" /> or its <see cref="P:RENTELIO.Types.Infrastructure.Collections.IKeyedType`1.Key" /> property is <see langword="null" />.</exception>
    bool ICollection<T>.Remove(T item)
    {
      if ((object) item == null)
        throw new ArgumentNullException();
      // The item is matched by key alone, so any element with an equal key is removed.
      return this.RemoveKey(item.Key);
    }

    /// <inheritdoc />
    public IEnumerator<T> GetEnumerator()
    {
      return new KeyedSet<K, T>.AscendingOrderEnumerator(this);
    }

    /// <inheritdoc />
    IEnumerator IEnumerable.GetEnumerator()
    {
      return new KeyedSet<K, T>.AscendingOrderEnumerator(this);
    }

    /// <summary>Gets or sets content of item with specified key.</summary>
    /// <param name="key">The <typeparamref name="K" /> key of the element to get.</param>
    /// <value>A <typeparamref name="T" /> instance containing content found in the collection.</value>
    /// <returns>The element with the specified key.</returns>
    /// <exception cref="T:System.ArgumentNullException"> <paramref name="key" /> or new value of the element is <see langword="null" />.</exception>
    /// <exception cref="T:System.ArgumentException"><paramref name="key" /> and new <see cref="P:RENTELIO.Types.Infrastructure.Collections.IKeyedType`1.Key" /> value of the element are different, and new <see cref="P:RENTELIO.Types.Infrastructure.Collections.IKeyedType`1.Key" /> value already exists in the collection.</exception>
    /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">The specified <paramref name="key" /> does not exist in the collection.</exception>
    public T this[K key]
    {
      get
      {
        if ((object) key == null)
          throw new ArgumentNullException();
        Node root = this._Root;
        while (root != null)
        {
          int num = key.CompareTo(root.Item.Key);
          if (num < 0)
            root = root.Left;
          else if (num > 0)
            root = root.Right;
          else
            return root.Item;
        }
        // The search fell off a leaf without an equal key.
        throw new KeyNotFoundException();
      }
      set
      {
        if ((object) key == null || (object) value == null)
          throw new ArgumentNullException();
        // When both keys compare equal, the item is swapped in place. The tree order is kept
        // because the stored key compares the same.
        if (key.CompareTo(value.Key) == 0)
        {
          Node root = this._Root;
          while (root != null)
          {
            int num = key.CompareTo(root.Item.Key);
            if (num < 0)
            {
              root = root.Left;
            }
            else
            {
              if (num <= 0)
              {
                root.Item = value;
                return;
              }
              root = root.Right;
            }
          }
          throw new KeyNotFoundException();
        }
        // The new key is checked before the old element is removed, so a conflict leaves the set
        // unchanged. When the new key exists and the old key is missing, ArgumentException wins.
        if (this.ContainsKey(value.Key))
          throw new ArgumentException();
        if (!this.RemoveKey(key))
          throw new KeyNotFoundException();
        // A different key changes the element's position, so the element is removed and inserted
        // again instead of replaced in place.
        this.Add(value);
      }
    }

    /// <summary>Attempts to get element from the collection with specified key.</summary>
    /// <param name="key">The <typeparamref name="K" /> key of the element to get.</param>
    /// <param name="item">The <typeparamref name="T" /> instance from the collection containing the element with the specified key. Contains default value if method returns <see langword="false" />.</param>
    /// <returns><see langword="true" /> if the collection contains an element with the specified key; otherwise, <see langword="false" />.</returns>
    /// <exception cref="T:System.ArgumentNullException"><paramref name="key" /> is <see langword="null" />.</exception>
    /// <versionhistory><version number="3.3.94" date="2011-05-30">Created</version></versionhistory>
    public bool TryGetValue(K key, out T item)
    {
      if ((object) key == null)
        throw new ArgumentNullException();
      Node root = this._Root;
      while (root != null)
      {
        int num = key.CompareTo(root.Item.Key);
        if (num < 0)
        {
          root = root.Left;
        }
        else
        {
          if (num <= 0)
          {
            item = root.Item;
            return true;
          }
          root = root.Right;
        }
      }
      // A miss yields default of T, which is null for reference types.
      item = default (T);
      return false;
    }

    /// <summary>Determines whether collection contains an element with specified key.</summary>
    /// <param name="key">A <typeparamref name="K" /> key to check.</param>
    /// <returns><see langword="true" /> if collection contains at least one element with specified <typeparamref name="K" /> key; otherwise, <see langword="false" />.</returns>
    /// <exception cref="T:System.ArgumentNullException"><paramref name="key" /> is <see langword="null" />.</exception>
    /// <versionhistory><version number="3.3.94" date="2011-05-30">Created</version></versionhistory>
    public bool ContainsKey(K key)
    {
      if ((object) key == null)
        throw new ArgumentNullException();
      Node root = this._Root;
      while (root != null)
      {
        int num = key.CompareTo(root.Item.Key);
        if (num < 0)
          root = root.Left;
        else if (num > 0)
          root = root.Right;
        else
          return true;
      }
      return false;
    }

    /// <summary>Removes element with the specified key from the collection.</summary>
    /// <param name="key">The <typeparamref name="K" /> identifier of the element to remove.</param>
    /// <returns><see langword="true" /> if <typeparamref name="T " />instance is successfully removed; otherwise, <see langword="false" />. This method also returns <see langword="false" /> if <typeparamref name="T " />instance was not found in the collection.</returns>
    /// <exception cref="T:System.ArgumentNullException"><paramref name="key" /> is <see langword="null" />.</exception>
    /// <versionhistory><version number="3.4.0" date="2011-06-22">Created using reference source code - http://referencesource.microsoft.com/.</version></versionhistory>
    public bool RemoveKey(K key)
    {
      if ((object) key == null)
        throw new ArgumentNullException();
      Node node1 = this._Root;
      while (node1 != null)
      {
        int num = key.CompareTo(node1.Item.Key);
        if (num < 0)
        {
          node1 = node1.Left;
        }
        else
        {
          if (num > 0)
          {
            node1 = node1.Right;
            continue;
          }
          // node2 is the lowest node whose subtree may have lost height, and leftShrank says which
          // side of it shrank. Both are set by the three removal cases below.
          Node node2;
          bool leftShrank;
          if (node1.Right == null)
          {
            if (node1.Left != null)
              node1.Left.Parent = node1.Parent;
            // With no right child, the AVL rule allows the left side to be at most a single leaf.
            // When node1 is the root there are no ancestors to rebalance, so the method returns at
            // once.
            if (node1.Parent == null)
            {
              this._Root = node1.Left;
              --this._Count;
              return true;
            }
            if (object.ReferenceEquals((object) node1, (object) node1.Parent.Left))
            {
              node1.Parent.Left = node1.Left;
              node2 = node1.Parent;
              leftShrank = true;
            }
            else
            {
              node1.Parent.Right = node1.Left;
              node2 = node1.Parent;
              leftShrank = false;
            }
          }
          else if (node1.Right.Left == null)
          {
            if (node1.Left != null)
            {
              node1.Left.Parent = node1.Right;
              node1.Right.Left = node1.Left;
            }
            // The right child has no left child, so it takes node1's place and balance. Its own
            // right subtree is now one level shorter than node1's right side was, so the right
            // side counts as shrunk.
            node1.Right.Balance = node1.Balance;
            node1.Right.Parent = node1.Parent;
            if (node1.Parent == null)
              this._Root = node1.Right;
            else if (object.ReferenceEquals((object) node1, (object) node1.Parent.Left))
              node1.Parent.Left = node1.Right;
            else
              node1.Parent.Right = node1.Right;
            node2 = node1.Right;
            leftShrank = false;
          }
          else
          {
            Node node3;
            // The leftmost node of the right subtree is the in-order successor. It never has a
            // left child, so it can be detached by linking its right child to its parent.
            for (node3 = node1.Right.Left; node3.Left != null; node3 = node3.Left)
              ;
            if (node1.Left != null)
            {
              node1.Left.Parent = node3;
              node3.Left = node1.Left;
            }
            node3.Parent.Left = node3.Right;
            if (node3.Right != null)
              node3.Right.Parent = node3.Parent;
            node1.Right.Parent = node3;
            node3.Right = node1.Right;
            // Read the successor's old parent here, before it is overwritten below; that parent is
            // where the left side lost height, and rebalancing starts there.
            node2 = node3.Parent;
            node3.Balance = node1.Balance;
            node3.Parent = node1.Parent;
            if (node1.Parent == null)
              this._Root = node3;
            else if (object.ReferenceEquals((object) node1, (object) node1.Parent.Left))
              node1.Parent.Left = node3;
            else
              node1.Parent.Right = node3;
            leftShrank = true;
          }

          // Walk upward while the subtree height keeps shrinking. Each step either stops, or
          // rotates and continues from the new subtree root.
          while (true)
          {
            if (leftShrank)
            {
              ++node2.Balance;
              // Balance went from 0 to 1, so this subtree kept its height and nothing above it
              // changes.
              if (node2.Balance == 1)
                break;
              if (node2.Balance == 2)
              {
                Node right = node2.Right;
                // The right child leans left, so a double rotation lifts its left child. The
                // subtree ends one level shorter, so the walk continues from the lifted node.
                if (right.Balance == -1)
                {
                  Node left = right.Left;
                  left.Parent = node2.Parent;
                  if (node2.Parent == null)
                    this._Root = left;
                  else if (object.ReferenceEquals((object) node2.Parent.Left, (object) node2))
                    node2.Parent.Left = left;
                  else
                    node2.Parent.Right = left;
                  right.Left = left.Right;
                  if (right.Left != null)
                    right.Left.Parent = right;
                  node2.Right = left.Left;
                  if (node2.Right != null)
                    node2.Right.Parent = node2;
                  left.Right = right;
                  left.Left = node2;
                  right.Parent = left;
                  node2.Parent = left;
                  if (left.Balance == 1)
                  {
                    right.Balance = 0;
                    node2.Balance = -1;
                  }
                  else if (left.Balance == 0)
                  {
                    right.Balance = 0;
                    node2.Balance = 0;
                  }
                  else
                  {
                    right.Balance = 1;
                    node2.Balance = 0;
                  }
                  left.Balance = 0;
                  node2 = left;
                }
                else
                {
                  right.Parent = node2.Parent;
                  if (node2.Parent != null)
                  {
                    if (object.ReferenceEquals((object) node2.Parent.Left, (object) node2))
                      node2.Parent.Left = right;
                    else
                      node2.Parent.Right = right;
                  }
                  else
                    this._Root = right;
                  node2.Right = right.Left;
                  if (node2.Right != null)
                    node2.Right.Parent = node2;
                  right.Left = node2;
                  node2.Parent = right;
                  // A single rotation over a balanced right child keeps the subtree height, so the
                  // walk stops. For example, deleting the only left leaf under a node whose two
                  // right grandchildren both exist gives balances -1 (new top) and 1 (old top).
                  if (right.Balance == 0)
                  {
                    right.Balance = -1;
                    node2.Balance = 1;
                    break;
                  }
                  // Here the single rotation makes the subtree one level shorter, so the walk goes
                  // on upward from the new top.
                  right.Balance = 0;
                  node2.Balance = 0;
                  node2 = right;
                }
              }
            }
            else
            {
              --node2.Balance;
              if (node2.Balance == -1)
                break;
              if (node2.Balance == -2)
              {
                Node left1 = node2.Left;
                if (left1.Balance == 1)
                {
                  Node node4 = left1.Right;
                  node4.Parent = node2.Parent;
                  if (node2.Parent == null)
                    this._Root = node4;
                  else if (object.ReferenceEquals((object) node2.Parent.Left, (object) node2))
                    node2.Parent.Left = node4;
                  else
                    node2.Parent.Right = node4;
                  left1.Right = node4.Left;
                  if (left1.Right != null)
                    left1.Right.Parent = left1;
                  node2.Left = node4.Right;
                  if (node2.Left != null)
                    node2.Left.Parent = node2;
                  node4.Left = left1;
                  node4.Right = node2;
                  left1.Parent = node4;
                  node2.Parent = node4;
                  if (node4.Balance == -1)
                  {
                    left1.Balance = 0;
                    node2.Balance = 1;
                  }
                  else if (node4.Balance == 0)
                  {
                    left1.Balance = 0;
                    node2.Balance = 0;
                  }
                  else
                  {
                    left1.Balance = -1;
                    node2.Balance = 0;
                  }
                  node4.Balance = 0;
                  node2 = node4;
                }
                else
                {
                  left1.Parent = node2.Parent;
                  if (node2.Parent != null)
                  {
                    if (object.ReferenceEquals((object) node2.Parent.Left, (object) node2))
                      node2.Parent.Left = left1;
                    else
                      node2.Parent.Right = left1;
                  }
                  else
                    this._Root = left1;
                  node2.Left = left1.Right;
                  if (node2.Left != null)
                    node2.Left.Parent = node2;
                  left1.Right = node2;
                  node2.Parent = left1;
                  if (left1.Balance == 0)
                  {
                    left1.Balance = 1;
                    node2.Balance = -1;
                    break;
                  }
                  left1.Balance = 0;
                  node2.Balance = 0;
                  node2 = left1;
                }
              }
            }
            if (node2.Parent == null)
              break;
            // Which side shrank must be read before moving to the parent, because it depends on
            // the child link.
            leftShrank = object.ReferenceEquals((object) node2, (object) node2.Parent.Left);
            node2 = node2.Parent;
          }
          // Count is decremented on every path that unlinks a node, including the early return for
          // a root without a right child.
          --this._Count;
          return true;
        }
      }
      // An absent key leaves the tree and count untouched.
      return false;
    }

    /// <summary>
    /// Balance holds right height minus left height and stays between -1 and 1 between public
    /// calls. Parent is null only for the root.
    /// </summary>
    private sealed class Node
    {
      public T Item;
      public KeyedSet<K, T>.Node Parent;
      public KeyedSet<K, T>.Node Left;
      public KeyedSet<K, T>.Node Right;
      public int Balance;

      public Node(T item)
      {
        this.Item = item;
      }

      public Node(T item, KeyedSet<K, T>.Node parent)
      {
        this.Item = item;
        this.Parent = parent;
      }
    }

    private struct AscendingOrderEnumerator : 
      IEnumerator<T>,
      IEnumerator,
      IDisposable
    {
      /// <summary>
      /// The owner is kept only so Reset can start again from the current root.
      /// </summary>
      private KeyedSet<K, T> _Owner;
      private KeyedSet<K, T>.Node _Next;
      private T _Current;

      /// <inheritdoc />
      public T Current
      {
        get
        {
          return this._Current;
        }
      }

      object IEnumerator.Current
      {
        get
        {
          return (object) this._Current;
        }
      }

      bool IEnumerator.MoveNext()
      {
        // A null _Next covers both an empty set and an enumeration already past its last item.
        if (this._Next == null)
          return false;
        this._Current = this._Next.Item;
        if (this._Next.Right == null)
        {
          // Same successor rule as CopyTo. Climbing out of the root leaves _Next null, which ends
          // the enumeration on the next call.
          while (this._Next.Parent != null && object.ReferenceEquals((object) this._Next, (object) this._Next.Parent.Right))
            this._Next = this._Next.Parent;
          this._Next = this._Next.Parent;
        }
        else
        {
          this._Next = this._Next.Right;
          while (this._Next.Left != null)
            this._Next = this._Next.Left;
        }
        return true;
      }

      void IEnumerator.Reset()
      {
        this._Next = this._Owner._Root;
        if (this._Next != null)
        {
          while (this._Next.Left != null)
            this._Next = this._Next.Left;
        }
        this._Current = default (T);
      }

      void IDisposable.Dispose()
      {
      }

      /// <summary>
      /// Enumeration starts at the leftmost node, which holds the smallest key; Current stays
      /// default until the first MoveNext.
      /// </summary>
      public AscendingOrderEnumerator(KeyedSet<K, T> Owner)
      {
        this._Owner = Owner;
        this._Next = Owner._Root;
        if (this._Next != null)
        {
          while (this._Next.Left != null)
            this._Next = this._Next.Left;
        }
        this._Current = default (T);
      }
    }
  }
}
