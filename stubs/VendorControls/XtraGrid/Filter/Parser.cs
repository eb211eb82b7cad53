// Stand-in for the vendor control library's grid filter parser: splits a filter string as the
// grid writes it, e.g. "[Payment] > 100 AND ([Name] = 'Ann' OR [Name] = 'Bob')", into its
// conditions and the operators AND and OR in postfix order, AND binding tighter than OR.
using System;
using System.Collections;
using System.Text;

namespace DevExpress.XtraGrid.Filter.Parser {
	public class Parser {
		readonly ArrayList destination = new ArrayList();

		public Parser(string filter) {
			Stack operators = new Stack();
			foreach(string token in Split(filter ?? "")) {
				if(token == "(")
					operators.Push(token);
				else if(token == ")") {
					while(operators.Count > 0 && (string)operators.Peek() != "(") destination.Add(operators.Pop());
					if(operators.Count == 0) throw new ArgumentException("A ')' without its '(' in the filter: " + filter);
					operators.Pop();
				} else if(IsOperation(token)) {
					string operation = token.ToUpperInvariant();
					while(operators.Count > 0 && (string)operators.Peek() != "(" && Precedence((string)operators.Peek()) >= Precedence(operation))
						destination.Add(operators.Pop());
					operators.Push(operation);
				} else
					destination.Add(token);
			}
			while(operators.Count > 0) {
				string operation = (string)operators.Pop();
				if(operation == "(") throw new ArgumentException("A '(' without its ')' in the filter: " + filter);
				destination.Add(operation);
			}
		}

		/// <summary>The filter's conditions (each one string) and its operators AND and OR, in postfix order.</summary>
		public ArrayList Destination { get { return destination; } }

		public bool IsOperation(string token) {
			return string.Equals(token, "AND", StringComparison.OrdinalIgnoreCase) || string.Equals(token, "OR", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Reads one condition of Destination into parser, creating it when it is null.</summary>
		public void CreateExpression(ref ExpressionParser parser, string condition) {
			if(parser == null) parser = new ExpressionParser();
			parser.Parse(condition);
		}

		static int Precedence(string operation) { return operation == "AND" ? 2 : 1; }

		/// <summary>
		/// Cuts the filter into "(", ")", AND, OR and the conditions between them; a quoted value
		/// or a [bracketed] name stays whole even when it holds one of these.
		/// </summary>
		ArrayList Split(string filter) {
			ArrayList tokens = new ArrayList();
			StringBuilder condition = new StringBuilder();
			int i = 0;
			while(i < filter.Length) {
				char c = filter[i];
				int end = i + 1;
				if(c == '[') {
					end = filter.IndexOf(']', i) + 1;
					if(end == 0) end = filter.Length;
				} else if(c == '\'') {
					while(end < filter.Length && (filter[end] != '\'' || end + 1 < filter.Length && filter[end + 1] == '\''))
						end += filter[end] == '\'' ? 2 : 1;
					end = Math.Min(end + 1, filter.Length);
				} else if(char.IsLetter(c) && (i == 0 || !IsWordChar(filter[i - 1]))) {
					while(end < filter.Length && IsWordChar(filter[end])) end++;
				}
				string part = filter.Substring(i, end - i);
				if(part == "(" || part == ")" || IsOperation(part)) {
					AddCondition(tokens, condition);
					tokens.Add(part);
				} else
					condition.Append(part);
				i = end;
			}
			AddCondition(tokens, condition);
			return tokens;
		}

		static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_'; }

		static void AddCondition(ArrayList tokens, StringBuilder condition) {
			string text = condition.ToString().Trim();
			if(text.Length > 0) tokens.Add(text);
			condition.Length = 0;
		}
	}
}
