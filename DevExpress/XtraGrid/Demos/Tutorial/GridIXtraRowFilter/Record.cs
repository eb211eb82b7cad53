/*
 * Holds one purchase row (name, payment, date) and lets a filter read any field by its property
 * name as an object.
 */
using System;

namespace DevExpress.XtraGrid.Demos.Tutorial.GridIXtraRowFilter {
 public class Record {
  string name;
  double payment;
  DateTime date;
  public Record(string name, double payment, DateTime date) {
   this.name = name;
   this.payment = payment;
   this.date = date;
  }
  public string Name {
   get {
    return name;
   }
   set {
    name = value;
   }
  }
  public double Payment {
   get {
    return payment;
   }
   set {
    payment = value;
   }
  }
  public DateTime PurchaseDate {
   get {
    return date;
   }
   set {
    date = value;
   }
  }
  /// <summary>
  /// Matching is exact and case-sensitive, so any other name returns null.
  /// </summary>
  public object GetValueByName(string name) {
   switch (name) {
    case "Name": return Name;
    case "Payment": return Payment;
    case "PurchaseDate": return PurchaseDate;
   }
   return null;
  }
 }
}
