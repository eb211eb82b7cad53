/*
 * Describes one conversion step as a description, a predicate that decides whether the step
 * applies to a code variable, and a converter. The converter may rewrite one line through its ref
 * argument and returns a ConvertAction telling the caller what to do with that line.
 * StepInfoEventArgs carries a step and a count for progress reports.
 */
using System;
using EnvDTE;

namespace XtraConverter {
	public delegate bool IsRequiredConvertDelegate(CodeVariable var);
    public delegate ConvertAction DoConvertDelegate(CodeVariable var, ref string line);
    public delegate void StepInfoEventHandler(object sender, StepInfoEventArgs e);

    public class ConvertStepInfo {
        public string Description;
        public IsRequiredConvertDelegate IsRequired;
        public DoConvertDelegate Convert;

        public ConvertStepInfo(string description, IsRequiredConvertDelegate isRequired, DoConvertDelegate convert) {
            this.Description = description;
            this.IsRequired = isRequired;
            this.Convert = convert;
        }

    }

    public class StepInfoEventArgs : EventArgs {
        private ConvertStepInfo step;
        private int count;
        public StepInfoEventArgs(ConvertStepInfo step, int count) {
            this.step = step;
            this.count = count;
        }

        public int Count {
            get { return count; }
        }

        public ConvertStepInfo Step {
            get { return step; }
        }
    }
}
