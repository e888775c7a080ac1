using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;


namespace MelvoVik.CheckModel
{
  public class BaseNode
  {
    #region # 속성 (Property) #
    /// <summary>
    /// ID
    /// </summary>
    public string ID
    {
      get { return this.szID; }
      set { this.szID = ( value == null ) ? string.Empty : value; }
    }
    private string szID = string.Empty;


    /// <summary>
    /// 최상위 노드
    /// </summary>
    [JsonIgnore]
    public BaseNode Root { get { if ( this.Parent == null ) { return this; } else { return this.Parent.Root; } } }


    /// <summary>
    /// 상위 노드
    /// </summary>
    [JsonIgnore]
    public BaseNode Parent
    {
      get;
      protected set;
    }


    /// <summary>
    /// 하위 노드에 대한 탐색 활성화 여부
    /// </summary>
    public bool IsTraversable
    {
      get;
      set;
    }


    /// <summary>
    /// 최상위 노드 여부
    /// </summary>
    public bool IsRoot { get { return ( this.Parent == null ); } }


    /// <summary>
    /// 하위 노드 존재 여부
    /// </summary>
    public bool HasChild { get { return ( lstChildren.Count > 0 ); } }


    /// <summary>
    /// 트리 깊이
    /// </summary>
    public int Depth { get { if ( this.Parent == null ) { return 0; } else { return this.Parent.Depth + 1; } } }


    /// <summary>
    /// 노드 개수
    /// </summary>
    public int Count
    {
      // This counts descendants only and excludes this node. A node with two leaf children gives
      // 2, and its parent gives 3.
      get
      {
        int count = 0;
        foreach ( BaseNode node in lstChildren )
        {
          count += node.Count;
        }

        return ( lstChildren.Count + count );
      }
    }


    /// <summary>
    /// 하위 노드 열거
    /// </summary>
    public IEnumerable<BaseNode> Children
    {
      get { return this.lstChildren; }
    }


    /// <summary>
    /// 전위 순회
    /// </summary>
    [JsonIgnore]
    public IEnumerable<BaseNode> TraversePreorder
    {
      // Setting IsTraversable to true before yielding lets the consumer set it to false on the
      // yielded node to skip that node's subtree; the flag is reset on every visit.
      get
      {
        this.IsTraversable = true;
        yield return this;

        // This is checked after the yield resumes, so it sees any change the consumer made while
        // handling this node.
        if ( !this.IsTraversable )
        {
          // yield break ends only this node's sequence, so siblings and the rest of the outer
          // traversal still continue.
          yield break; // 함수를 만들 수 없으므로 null을 반환해야 겠지만, foreach의 경우 null의 반환이 불가능하므로 break을 이용해야 한다.
        }

        foreach ( BaseNode node in this.lstChildren )
        {
          foreach ( BaseNode child in node.TraversePreorder )
          {
            yield return child;
          }
        }
      }
    }


    /// <summary>
    /// 후위 순회
    /// </summary>
    [JsonIgnore]
    public IEnumerable<BaseNode> TraversePostorder
    {
      get
      {
        foreach ( BaseNode node in this.lstChildren )
        {
          foreach ( BaseNode child in node.TraversePostorder )
          {
            yield return child;
          }
        }

        yield return this;
      }
    }


    /// <summary>
    /// 레벨 순회
    /// </summary>
    [JsonIgnore]
    public IEnumerable<BaseNode> TraverseLevelorder
    {
      get
      {
        Queue<BaseNode> queue = new Queue<BaseNode>( );
        queue.Enqueue( this );

        while ( queue.Count > 0 )
        {
          BaseNode node = queue.Dequeue( );
          // This is the same skip protocol as preorder: the consumer may clear the flag on the
          // yielded node to keep its children out of the queue.
          node.IsTraversable = true;
          yield return node;

          if ( !node.IsTraversable ) { continue; }
          foreach ( BaseNode child in node.lstChildren )
          {
            queue.Enqueue( child );
          }
        }
      }
    }
    #endregion

    #region # 변수 (Variable) #
    /// <summary>
    /// 하위 노드 리스트
    /// </summary>
    protected List<BaseNode> lstChildren = new List<BaseNode>( );
    #endregion

    #region # 생성자 (Constructor) #
    /// <summary>
    /// 기본 생성자
    /// </summary>
    /// <param name="_szID">ID</param>
    public BaseNode( string _szID )
    {
      this.ID = _szID;
    }


    /// <summary>
    /// 복사 생성자
    /// </summary>
    /// <param name="_node">BaseNode</param>
    public BaseNode( BaseNode _node )
    {
      this.ID = _node.ID;
      this.Parent = _node.Parent;
      this.IsTraversable = _node.IsTraversable;

      // The child list is shared with the source node, not copied. Reparenting every child here
      // leaves the source node's children pointing at the new node.
      this.lstChildren = _node.lstChildren;
      foreach ( BaseNode node in this.lstChildren )
      {
        node.Parent = this;
      }
    }
    #endregion

    #region # 노드 존재 여부 확인 (HasNodeInTree) #
    /// <summary>
    /// 현재 노드부터 하위에 대상 노드의 존재 여부를 확인
    /// </summary>
    /// <param name="_szID">검색할 대상의 ID</param>
    /// <returns>대상 노드가 현재 노드의 하위에 존재하는 지 여부</returns>
    public bool HasNodeInTree( string _szID )
    {
      // This is a breadth-first search, so it returns true on the shallowest match. Subtrees
      // skipped through IsTraversable are not searched.
      foreach ( BaseNode node in this.TraverseLevelorder )
      {
        if ( node.ID == _szID )
        {
          return true;
        }
      }

      return false;
    }
    #endregion

    #region # 노드 검색하기 (FindNodeInTree) #
    /// <summary>
    /// 현재 노드부터 하위에 대상 노드를 찾아서 반환
    /// </summary>
    /// <param name="_szID">검색할 대상의 ID</param>
    public BaseNode FindNodeInTree( string _szID )
    {
      // This returns the first match in level order, so the match nearest this node wins when IDs
      // repeat.
      foreach ( BaseNode node in this.TraverseLevelorder )
      {
        if ( node.ID == _szID )
        {
          return node;
        }
      }

      return null;
    }
    #endregion

    #region # 노드 삽입 / 제거 (InsertNode / RemoveNode) #
    /// <summary>
    /// 특정 노드 반환하기
    /// </summary>
    /// <param name="_index">색인</param>
    /// <returns>_index 위치의 노드</returns>
    public virtual BaseNode GetNode( int _index )
    {
      if ( ( _index < 0 ) || ( _index >= this.lstChildren.Count ) )
      {
        throw ( new ArgumentOutOfRangeException( "인덱스" ) );
      }

      return this.lstChildren[_index];
    }
    /// <summary>
    /// 특정 ID의 노드 반환하기
    /// </summary>
    /// <param name="_szID">노드의 ID</param>
    /// <returns>_szID의 노드</returns>
    public virtual BaseNode GetNode( string _szID )
    {
      // This looks only at direct children. It returns null when no child has that ID.
      return ( this.lstChildren.Find( delegate( BaseNode _node ) { return _node.ID == _szID; } ) );
    }


    /// <summary>
    /// 노드를 현재 노드에 추가하기
    /// </summary>
    /// <param name="_node">추가할 노드</param>
    public virtual BaseNode AddNode( BaseNode _node )
    {
      // A node that already belongs to this parent is not removed first, so adding it again puts a
      // duplicate entry in the list.
      if ( ( _node.Parent != null ) && ( _node.Parent != this ) )
      {
        _node.RemoveFromParent( );
      }

      this.lstChildren.Add( _node );
      _node.Parent = this;

      return _node;
    }
    /// <summary>
    /// 현재 노드에서 특정 노드를 제거&해제
    /// </summary>
    /// <param name="_node">제거&해제할 노드</param>
    public virtual void RemoveNode( BaseNode _node )
    {
      // Parent is cleared even when the node is not in this list.
      _node.Parent = null;
      this.lstChildren.Remove( _node );
    }
    /// <summary>
    /// 현재 노드에서 특정 위치의 노드를 제거하기
    /// </summary>
    /// <param name="_index">노드의 위치</param>
    public void RemoveNode( int _index )
    {
      BaseNode node = this.GetNode( _index );
      this.RemoveNode( node );
    }

    /// <summary>
    /// 현재 노드가 포함되어 있는 부모 노드에서 자신을 제거&해제
    /// </summary>
    public void RemoveFromParent( )
    {
      if ( this.Parent == null )
      {
        return;
      }

      this.Parent.RemoveNode( this );
    }

    /// <summary>
    /// 현재 노드의 하위 노드 모두 비우기
    /// </summary>
    public virtual void ClearNodes( )
    {
      // Each child is detached before the list is cleared, so no removed node keeps a Parent link
      // to this node.
      foreach ( BaseNode node in this.lstChildren )
      {
        node.Parent = null;
      }
      this.lstChildren.Clear( );
    }
    #endregion
  }
}
