/*
 * Converts between a text and an ArrayList of its lines. TextToLines treats \r\n, a lone \r and a
 * lone \n each as one break, and LinesToText joins with \r\n, so a round trip turns every break
 * into \r\n.
 */
using System;
using System.Windows.Forms;
using EnvDTE;
using System.Collections;

namespace XtraConverter {
	public class LinesConverter {
        public static ArrayList TextToLines(string text) {
            ArrayList arrayList = new ArrayList();
            int newLineIndex = 0, nextNewLineIndex;
            while(newLineIndex < text.Length) {
                nextNewLineIndex = newLineIndex;
                while(nextNewLineIndex < text.Length)
                    if((text[nextNewLineIndex] == '\r') || (text[nextNewLineIndex] == '\n'))
                        break; else nextNewLineIndex++;
                String nextLine = text.Substring(newLineIndex, nextNewLineIndex - newLineIndex);
                arrayList.Add(nextLine);
                // A \r directly followed by \n is consumed as a single break.
                if(nextNewLineIndex < text.Length && text[nextNewLineIndex] == '\r') nextNewLineIndex++;
                if(nextNewLineIndex < text.Length && text[nextNewLineIndex] == '\n') nextNewLineIndex++;
                newLineIndex = nextNewLineIndex;
            }
            // A trailing break yields a final empty line so joining restores it: 'a\nb\n' gives
            // 'a', 'b', '' and joins back to 'a\r\nb\r\n'.
            if(text.Length > 0)
                if(text[text.Length - 1] == '\r' || text[text.Length - 1] == '\n')
                    arrayList.Add("");
            return arrayList;
        }
        public static string LinesToText(ArrayList value) {
            // A null or empty list gives an empty string, just as empty text gives an empty list.
            if(value != null && value.Count > 0) {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(
                    value[0].ToString());

                for(int i = 1; i < value.Count; i++) {
                    stringBuilder.Append("\r\n");
                    stringBuilder.Append(value[i]);
                }
                return stringBuilder.ToString();
            }
            return "";
        }
    }
}
