/*
 * Keeps every record in one list and, while a row filter string is set, a second list holding only
 * the records that pass it. All list operations and enumeration go through InnerList, which picks
 * the full list when the filter is empty and the filtered list otherwise. The filter is parsed
 * into the sequence p.Destination. IsFilterFit walks that sequence as a postfix expression over a
 * stack of bools. After each rebuild a Reset ListChanged event tells bound controls to reread the
 * list.
 */
using System;
using System.ComponentModel;
using System.Collections;
using DevExpress.XtraGrid.Filter.Parser;

namespace DevExpress.XtraGrid.Demos.Tutorial.GridIXtraRowFilter {
 public class Records: DevExpress.Data.IXtraRowFilter, IBindingList, IList, ICollection, IEnumerable {
  string filter = "";
  Parser p;
  /// <summary>
  /// Scratch stack shared by every IsFilterFit call and cleared at the start of each one.
  /// </summary>
  ArrayList conditions = new ArrayList();

  public void Add(Record record) {
   list.Add(record);
   // Each add while a filter is active rescans every record and raises Reset.
   if(filter != "") CreateFilterList();
  }
  ArrayList list = new ArrayList();
  ArrayList filterList = new ArrayList();

  #region IXtraRowFilter
  public string RowFilter {
   get { return filter; }
   set { 
    filter = value; 
    // The parser is replaced before the rebuild because IsFilterFit reads p.Destination.
    p = new Parser(filter);
    CreateFilterList();
   }
  }
  /// <summary>
  /// For a sequence cond1, cond2, OR, two bools are pushed and OR replaces them with one. An
  /// operation with fewer than two bools is skipped. An empty sequence accepts every record. Only
  /// the bottom entry is returned.
  /// </summary>
  bool IsFilterFit(Record r) {
   conditions.Clear();
   ExpressionParser exParser = null;
   foreach(object s in p.Destination) {
    if(!p.IsOperation(s.ToString())) {
     p.CreateExpression(ref exParser, s.ToString());
     conditions.Add(IsConditionFit(r.GetValueByName(exParser.Property), exParser.Constant, exParser.ExpressionOperator));
    } else {
     int count = conditions.Count;
     if(count <= 1) continue;
     // The top two entries are combined. Both OR and AND ignore operand order, so the swap does
     // not matter.
     bool res = ValueCombine((bool)conditions[count-1], (bool)conditions[count-2], s.ToString());
     conditions.RemoveAt(count-1);
     conditions.RemoveAt(count-2);
     conditions.Add(res);
    }
   }
   if(conditions.Count == 0) return true;
   return (bool)conditions[0];
  }
  /// <summary>
  /// Any operation text other than OR, in any case, is treated as AND. For example, (false, true,
  /// "or") gives true, and (true, false, "and") gives false.
  /// </summary>
  bool ValueCombine(bool b1, bool b2, string op) {
   if(op.ToUpper() == "OR") {
    if(b1 == false) return b2;
    else return true;
   } else {
    if(b1 == true) return b2;
    else return false;
   }
  }
  /// <summary>
  /// IsNull and IsNotNull are decided without reading the constant.
  /// </summary>
  bool IsConditionFit(object o1, string o2, ExpressionOperators op) {
   bool res = false;
   switch(op) {
    case ExpressionOperators.IsNull: 
     return o1 == null;
    case ExpressionOperators.IsNotNull: 
     return o1 != null;
   }
   // A null field fits no comparison.
   if(o1 == null) return false;
   // The constant text is converted to the field's runtime type, so "10" becomes the double 10 for
   // Payment. Convert.ChangeType throws if the text cannot be converted.
   object conv = Convert.ChangeType(o2, o1.GetType());
   int compare = Comparer.Default.Compare(o1, conv);
   // Any operator not listed leaves the result false.
   switch(op) {
    case ExpressionOperators.Equal: 
     res = compare == 0;
     break;
    case ExpressionOperators.NotEqual: 
     res = compare != 0;
     break;
    case ExpressionOperators.More: 
     res = compare > 0;
     break;
    case ExpressionOperators.MoreOrEqual: 
     res = compare >= 0;
     break;
    case ExpressionOperators.Less: 
     res = compare < 0;
     break;
    case ExpressionOperators.LessOrEqual: 
     res = compare <= 0;
     break;
   }
   return res;
  }
  void CreateFilterList() {
   // The list is rebuilt from scratch in the order of the full list, so the filtered order matches
   // it.
   filterList.Clear();
   for(int i = 0; i < list.Count; i++) {
    Record r1 = list[i] as Record;
    if(IsFilterFit(r1))
     filterList.Add(list[i]);
   }
   // Index -1 with Reset signals that the whole list changed.
   this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
  }
  #endregion
  #region IList
  protected ArrayList InnerList {
   get {
    if(list == null) list = new ArrayList();
    // While a filter is set, insert, remove, clear and indexer writes change only filterList,
    // which the next rebuild recreates from list.
    if(filter == "") return list; else return filterList;
   }
  }
  int IList.Add(object value) {
   // While a filter is set the record also goes into the full list, so it stays when the filter
   // changes.
   if(filter != "") list.Add(value);
   // While filtered, the value is appended to filterList without being tested, and the returned
   // index is its position there.
   return InnerList.Add(value);
  }
  bool IList.Contains(object value) {
   return InnerList.Contains(value);
  }
  bool IList.IsFixedSize {
   get { return InnerList.IsFixedSize; }
  }
  bool IList.IsReadOnly {
   get { return InnerList.IsReadOnly; }
  }
  object IList.this[int index] { 
   get {
    if(index < 0 || index >= InnerList.Count)
     throw new ArgumentOutOfRangeException("ArgumentOutOfRange_Index");
    return InnerList[index];
   } 
   set {
    if(index < 0 || index >= InnerList.Count)
     throw new ArgumentOutOfRangeException("ArgumentOutOfRange_Index");
    InnerList[index] = value;
   }
  }

  int IList.IndexOf(object value) {
   return InnerList.IndexOf(value);
  }
  void IList.Insert(int index, object value) {
   // Index equal to Count is allowed and appends at the end.
   if(index < 0 || index > InnerList.Count)
    throw new ArgumentOutOfRangeException("ArgumentOutOfRange_Index");
   InnerList.Insert(index, value);
  }
  void IList.Remove(object value) {
   int index = InnerList.IndexOf(value);
   // Unlike ArrayList.Remove, a missing value throws instead of being ignored.
   if(index < 0) throw new ArgumentException("Arg_RemoveArgNotFound");
   InnerList.RemoveAt(index);
  }
  void IList.Clear() {
   InnerList.Clear();
  }
  void IList.RemoveAt(int index) {
   if(index < 0 || index >= InnerList.Count)
    throw new ArgumentOutOfRangeException("ArgumentOutOfRange_Index");
   InnerList.RemoveAt(index);
  }
  public IEnumerator GetEnumerator() {
   return InnerList.GetEnumerator();
  }
  void ICollection.CopyTo(Array array, int index) {
   InnerList.CopyTo(array, index);
  }
  bool ICollection.IsSynchronized {
   get { return InnerList.IsSynchronized; }
  }
  object ICollection.SyncRoot {
   get { return InnerList.SyncRoot; }
  }
  int ICollection.Count {
   get { return InnerList.Count; }
  }
  #endregion
  #region IBindingList
  public object AddNew() {
   return null;
  }
  public bool AllowEdit {
   get { return true; }
  }
  public bool AllowNew {
   get { return true; }
  }
  public bool AllowRemove {
   get { return true; }
  }
  ListChangedEventHandler listChangedHandler;
  public event ListChangedEventHandler ListChanged  {
   add {
    listChangedHandler += value;
   }
   remove {
    listChangedHandler -= value;
   }
  }
  internal void OnListChanged(ListChangedEventArgs args) {
   // The handler is copied to a local so that an unsubscribe between the null check and the call
   // cannot leave it null.
   ListChangedEventHandler handler = listChangedHandler;
   if (handler != null) {
    handler(this, args);
   }
  }
  public void AddIndex(PropertyDescriptor pd) {
   throw new NotSupportedException();
  }
  public void ApplySort(PropertyDescriptor pd, ListSortDirection dir) {
   throw new NotSupportedException();
  }
  public int Find(PropertyDescriptor property, object key) {
   throw new NotSupportedException();
  }
  public bool IsSorted {
   get { return false; }
  }
  public void RemoveIndex(PropertyDescriptor pd) {
   throw new NotSupportedException();
  }
  public void RemoveSort() {
   throw new NotSupportedException();
  }
  public ListSortDirection SortDirection {
   get { throw new NotSupportedException(); }
  }
  public PropertyDescriptor SortProperty {
   get { throw new NotSupportedException(); }
  }
  public bool SupportsChangeNotification {
   get { return true; }
  }
  public bool SupportsSearching {
   get { return false; }
  }
  public bool SupportsSorting {
   get { return false; }
  }
  #endregion
 }
}
