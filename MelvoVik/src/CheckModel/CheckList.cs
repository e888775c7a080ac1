/*
 * Builds a tree of grading results in which each list holds a name, a score and a maximum score,
 * its own result Items and child lists. Callers fill a list through the chaining Add, Insert and
 * AddError methods, or get one from the True, False, Null and InvalidType factories, and then
 * attach it with AddChild. CreateNode turns the tree into ResultNode objects and stores each list
 * that has data as JSON text, which FromJSON can read back. A list tests as true only while its
 * own Results are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace MelvoVik.CheckModel
{
  public class CheckList
  {
    #region Properties
    /// <summary>
    /// 채점 항목 이름
    /// </summary>
    public string Name
    {
      get;
      set;
    }


    /// <summary>
    /// 채점 항목에 대한 설명
    /// </summary>
    public string Description
    {
      get;
      set;
    }


    /// <summary>
    /// 채점 항목의 점수
    /// </summary>
    public int Score
    {
      get;
      set;
    }


    /// <summary>
    /// 채점 항목의 최대 점수
    /// </summary>
    public int MaxScore
    {
      get;
      set;
    }


    /// <summary>
    /// 채점 항목에서 발생한 오류
    /// </summary>
    public List<CheckList.Item> Results
    {
      get;
      set;
    }


    /// <summary>
    /// 결과 존재 여부
    /// </summary>
    [JsonIgnore]
    public bool HasResult { get { return ( this.Results.Count > 0 ); } }


    /// <summary>
    /// 결과의 개수
    /// </summary>
    [JsonIgnore]
    public int CountOfResult { get { return ( this.Results.Count ); } }
    #endregion

    #region Children
    /// <summary>
    /// 결과 데이터 존재 여부
    /// </summary>
    [JsonIgnore]
    public bool HasData
    {
      get
      {
        // HasData looks at the whole subtree, so a list with no Results of its own is still true
        // when a grandchild holds one item.
        if ( this.Results.Count > 0 )
        {
          return true;
        }

        foreach ( CheckList list in this.Children )
        {
          if ( list.HasData )
          {
            return true;
          }
        }

        return false;
      }
    }


    /// <summary>
    /// 하위 결과 데이터
    /// </summary>
    public List<CheckList> Children
    {
      get;
      set;
    }


    /// <summary>
    /// 하위 결과 데이터의 개수
    /// </summary>
    [JsonIgnore]
    public int CountOfChildren { get { return ( ( this.Children == null ) ? 0 : this.Children.Count ); } }


    /// <summary>
    /// 하위 결과 데이터 존재 여부
    /// </summary>
    [JsonIgnore]
    public bool HasChild { get { return ( ( this.Children != null ) && ( this.Children.Count > 0 ) ); } }
    #endregion

    #region Item
    [JsonIgnore]
    public IEnumerable<CheckList.Item> AllItems
    {
      get
      {
        // Each item is handed on as a copy whose Name starts with this list's Name, so the stored
        // items stay as they are however often the list is enumerated.
        foreach ( CheckList.Item item in this.Results )
        {
          yield return new CheckList.Item( string.Concat( this.Name, " ", item.Name ), item.Source, item.Target, item.Reason, item.IsError, item.IsText );
        }

        // Items from a child arrive already prefixed by that child's Name and are not prefixed
        // again. For list A with own item y and child B with item x, this yields "A y" and then "B
        // x".
        foreach ( CheckList child in this.Children )
        {
          foreach ( CheckList.Item item in child.AllItems )
          {
            yield return item;
          }
        }
      }
    }
    #endregion


    #region 생성자
    public CheckList( )
    {
      this.Results = new List<CheckList.Item>( );
      this.Children = new List<CheckList>( );
    }


    public CheckList( string _name )
      : this( )
    {
      this.Name = _name;
    }


    public CheckList( string _name, int _maxscore )
      : this( _name )
    {
      this.MaxScore = _maxscore;
    }
    #endregion

    #region 조작자
    public CheckList Insert( string _name, object _source, object _value, string _reason = "정답과 다릅니다.", bool _text = false )
    {
      CheckList.Item item = new CheckList.Item( _name, _source, _value, _reason, false, _text );
      // Inserting at index 0 places this item ahead of all earlier results, so AllItems and the
      // JSON list it first.
      this.Results.Insert( 0, item );
      return this;
    }


    public CheckList Add( string _name, object _source, object _value, string _reason = "정답과 다릅니다.", bool _text = false )
    {
      CheckList.Item item = new CheckList.Item( _name, _source, _value, _reason, false, _text );
      this.Results.Add( item );
      return this;
    }


    public CheckList AddError( string _name, object _source, object _value, string _reason )
    {
      // Only this method sets IsError to true; Add, Insert and False always record plain
      // mismatches.
      CheckList.Item item = new CheckList.Item( _name, _source, _value, _reason, true, false );
      this.Results.Add( item );
      return this;
    }


    public void Add(CheckList _list )
    {
      // The Name, Score and MaxScore of _list are not taken over, and the child lists become
      // shared by both parents.
      this.Results.AddRange( _list.Results );
      this.Children.AddRange( _list.Children );
    }


    public CheckList AddChild( CheckList _list )
    {
      if ( _list == null )
      {
        return null;
      }

      // A list is dropped only when nothing in its subtree holds data and it carries no points.
      // The null return lets the caller see the skip, while a list with MaxScore 10 and no data is
      // kept.
      if ( !_list.HasData && ( _list.MaxScore == 0 ) )
      {
        return null;
      }

      this.Children.Add( _list );
      return _list;
    }


    public CheckList ReplaceName( string _oldName, string _newName )
    {
      // Only Results at this level are renamed, and only on an exact name match; child lists are
      // left untouched.
      this.Results.FindAll( delegate( CheckList.Item _item ) { return ( _item.Name == _oldName ); } ).ForEach( delegate( CheckList.Item _item ) { _item.Name = _newName; } );
      return this;
    }


    public CheckList PrefixName( string _prefix )
    {
      foreach ( var item in this.Results )
      {
        item.Name = _prefix + item.Name;
      }

      // The prefix reaches this level's items and the Names of direct children, but not the
      // children's own items or deeper lists.
      if ( this.HasChild )
      {
        foreach ( var child in this.Children )
        {
          child.Name = _prefix + child.Name;
        }
      }

      return this;
    }


    public CheckList PostfixName( string _postfix )
    {
      foreach ( var item in this.Results )
      {
        item.Name = item.Name + _postfix;
      }

      return this;
    }


    /// <summary>
    /// 채점 결과 노드를 생성하기
    /// </summary>
    /// <returns>채점 결과 노드</returns>
    public ResultNode CreateNode( )
    {
      ResultNode node = new ResultNode( this.Name );
      node.Caption = this.Name;
      node.Score = this.Score;
      node.MaxScore = this.MaxScore;
      // Equal scores count as correct, so a list scored 0 of 0 is marked correct.
      node.IsCorrect = ( this.Score == this.MaxScore );

      if ( this.HasData )
      {
        // The serialized text covers this list and all of its children, except the properties
        // marked JsonIgnore.
        node.AddResult( JsonConvert.SerializeObject( this ) );
      }

      foreach ( CheckList list in this.Children )
      {
        // Children worth no points get no node of their own, yet their data still appears inside
        // this list's JSON.
        if ( list.MaxScore == 0 )
        {
          continue;
        }

        node.AddNode( list.CreateNode( ) );
      }

      return node;
    }
    #endregion


    #region 프로퍼티
    /// <summary>
    /// 참 (값이 참이면 True)
    /// </summary>
    public static CheckList True { get { return ( new CheckList( ) ); } }


    /// <summary>
    /// 거짓 발생
    /// </summary>
    public static CheckList False( string _name, object _source, object _target, string _reason )
    {
      CheckList obj = new CheckList( );
      // The single item added here is not an error, but it is enough to make the list convert to
      // false.
      obj.Add( _name, _source, _target, _reason, false );

      return obj;
    }


    /// <summary>
    /// Null 오류 발생
    /// </summary>
    public static CheckList Null( string _name, Type _source )
    {
      // The Source recorded is the expected type's Name, and the Target is the text "Null".
      return ( False( _name, _source.Name, "Null", "비교할 대상이 존재하지 않습니다." ) );
    }


    /// <summary>
    /// InvalidType 오류 발생
    /// </summary>
    public static CheckList InvalidType( string _name, Type _source, Type _target )
    {
      return ( False( _name, _source.Name, _target.Name, "형식이 일치하지 않습니다." ) );
    }
    #endregion

    #region ToJSON / FromJSON
    public static CheckList FromJSON( string _json )
    {
      return ( JsonConvert.DeserializeObject<CheckList>( _json ) );
    }
    #endregion

    #region 관계 연산자
    public static implicit operator bool( CheckList _object )
    {
      // Only this level's Results are counted, so a list whose failures sit only in children still
      // converts to true.
      return ( _object.Results.Count == 0 );
    }

    /// <summary>
    /// Together with operator false, this lets a CheckList be tested directly in if statements and
    /// in &amp;&amp; and || expressions. The two operators always return opposite values.
    /// </summary>
    public static bool operator true( CheckList _object )
    {
      return ( _object.Results.Count == 0 );
    }

    public static bool operator false( CheckList _object )
    {
      return ( _object.Results.Count > 0 );
    }
    #endregion


    #region Item
    /// <summary>
    /// 채점 항목 단일 결과
    /// </summary>
    public class Item
    {
      /// <summary>
      /// 채점 항목 이름
      /// </summary>
      public string Name
      {
        get;
        set;
      }


      /// <summary>
      /// 원본 데이터
      /// </summary>
      public object Source
      {
        get;
        set;
      }


      /// <summary>
      /// 대상 데이터
      /// </summary>
      public object Target
      {
        get;
        set;
      }


      /// <summary>
      /// 오류 이유
      /// </summary>
      public string Reason
      {
        get;
        set;
      }


      /// <summary>
      /// 오류 메세지
      /// </summary>
      public bool IsError
      {
        get;
        set;
      }


      public bool IsText
      {
        get;
        set;
      }


      public Item( string _name, object _source, object _target, string _reason, bool _isError = false, bool _isText = false )
      {
        this.Name = _name;
        this.Source = _source;
        this.Target = _target;
        this.Reason = _reason;
        this.IsError = _isError;
        this.IsText = _isText;
      }



      /// <summary>
      /// All callers share this single instance with every field null, so changing its properties
      /// changes it for every user.
      /// </summary>
      public static CheckList.Item Null = new CheckList.Item( null, null, null, null, false, false );
    }
    #endregion


    #region Helper
    public static IEnumerable<string> GetStringArray( object _value)
    {
      // Elements of a plain array are cast to string by the foreach, so an array of any other
      // element type throws InvalidCastException.
      if ( _value is Array )
      {
        foreach ( string value in ( _value as Array ) )
        {
          yield return value;
        }
      }
      else if ( _value is JArray )
      {
        // An object-typed Source or Target read back through FromJSON holds a JArray rather than
        // an array, which is why this branch exists. Values that are neither kind yield nothing.
        foreach ( var value in ( _value as JArray ) )
        {
          yield return value.ToString( );
        }
      }
    }
    #endregion
  }
}
