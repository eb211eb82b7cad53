// Stand-in for the vendor control library's grid filter parser: one condition of a filter,
// e.g. "[Name] = 'Ann'" or "[Name] Is Not Null", read into its field, operator and value.
using System;
using System.Text.RegularExpressions;

namespace DevExpress.XtraGrid.Filter.Parser {
	public enum ExpressionOperators { Equal, NotEqual, More, MoreOrEqual, Less, LessOrEqual, IsNull, IsNotNull }

	public class ExpressionParser {
		static readonly Regex condition = new Regex(@"^\s*(?:\[(?<property>[^\]]*)\]|(?<property>\w+))\s*(?:(?<operator>is\s+not\s+null|is\s+null)|(?<operator><>|>=|<=|=|>|<)\s*(?<constant>'(?:[^']|'')*'|[^']*?))\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		public string Property { get; private set; }
		/// <summary>The value's text without its quotes; null for the null tests.</summary>
		public string Constant { get; private set; }
		public ExpressionOperators ExpressionOperator { get; private set; }

		internal void Parse(string text) {
			Match match = condition.Match(text);
			if(!match.Success) throw new ArgumentException("Not a filter condition: " + text);
			Property = match.Groups["property"].Value;
			ExpressionOperator = OperatorOf(Regex.Replace(match.Groups["operator"].Value.ToLowerInvariant(), @"\s+", " "));
			string constant = match.Groups["constant"].Success ? match.Groups["constant"].Value : null;
			if(constant != null && constant.StartsWith("'")) constant = constant.Substring(1, constant.Length - 2).Replace("''", "'");
			Constant = constant;
		}

		static ExpressionOperators OperatorOf(string text) {
			switch(text) {
				case "=": return ExpressionOperators.Equal;
				case "<>": return ExpressionOperators.NotEqual;
				case ">": return ExpressionOperators.More;
				case ">=": return ExpressionOperators.MoreOrEqual;
				case "<": return ExpressionOperators.Less;
				case "<=": return ExpressionOperators.LessOrEqual;
				case "is null": return ExpressionOperators.IsNull;
				default: return ExpressionOperators.IsNotNull;
			}
		}
	}
}
