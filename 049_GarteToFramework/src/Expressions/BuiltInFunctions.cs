/*
 * Provides the named functions that the expression calculator can call, each as a small nested
 * IFunction class with two paths: Evaluate computes the value in .NET from already-evaluated
 * arguments, and TranslateToJS builds JavaScript source text that computes the same kind of value
 * from argument expressions that are already JavaScript. The static constructor fills one table of
 * built-in names and sets date patterns on the current thread's culture. Callers look functions up
 * by name through GetFunction, and user code can add or remove its own entries in a second table.
 * Most Evaluate methods first pass their arguments through CastParameters, which checks the count
 * and converts each value to the type the function needs.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GarteTo.Framework.Utilities;
using System.ComponentModel;

namespace GarteTo.Framework.Expressions
{
    /// <summary>
    /// Builtin functions for calculator
    /// </summary>
    [ExcludeDocumentation]
    public class BuiltInFunctions
    {
        /// <summary>
        /// Runs once, before the first use of the class. It registers every built-in under its
        /// expression name and then installs the date patterns, so all lookups see the full table.
        /// </summary>
        static BuiltInFunctions()
        {
            // Keys are case-sensitive Hashtable keys, so the expression must use the exact
            // spelling registered here, such as getMonth rather than getmonth.
            funcs["if"] = new IfImplementation();
            funcs["format"] = new FormatFunction();
            funcs["sin"] = new SinFunction();
            funcs["asin"] = new AsinFunction();
            funcs["cos"] = new CosFunction();
            funcs["acos"] = new AcosFunction();
            funcs["tan"] = new TanFunction();
            funcs["atan"] = new AtanFunction();
            funcs["atan2"] = new Atan2Function();
            funcs["torad"] = new ToRadFunction();
            funcs["todeg"] = new ToDegFunction();
            funcs["pi"] = new PiFunction();
            funcs["sqr"] = new SqrFunction();
            funcs["sqrt"] = new SqrtFunction();
            funcs["log"] = new LogFunction();
            funcs["exp"] = new ExpFunction();
            funcs["sign"] = new SignFunction();
            funcs["abs"] = new AbsFunction();
            funcs["round"] = new RoundFunction();
            funcs["switch"] = new SwitchImplementation();
            funcs["floor"] = new FloorFunction();
            funcs["ceiling"] = new CeilingFunction();

            // Date functions. Their .NET results depend on the culture set at the end of this
            // constructor, because the month names, day names and short date and time strings are
            // read from the current culture.
            funcs["getMonth"] = new GetMonthFunction();
            funcs["getDayOfWeek"] = new GetDayOfWeekFunction();
            funcs["getQuarter"] = new GetQuarterFunction();
            funcs["addDays"] = new AddDaysFunction();
            funcs["addHours"] = new AddHoursFunction();
            funcs["addMinutes"] = new AddMinutesFunction();
            funcs["addMonths"] = new AddMonthsFunction();
            funcs["addSeconds"] = new AddSecondsFunction();
            funcs["addYears"] = new AddYearsFunction();
            funcs["getDate"] = new GetDateFunction();
            funcs["getDayOfMonth"] = new GetDayOfMonthFunction();
            funcs["getDayOfYear"] = new GetDayOfYearFunction();
            funcs["getHour"] = new GetHourFunction();
            funcs["getMinute"] = new GetMinuteFunction();
            funcs["getSecond"] = new GetSecondFunction();
            funcs["getYear"] = new GetYearFunction();
            funcs["parseDate"] = new ParseDateFunction();
            funcs["getNow"] = new GetNowFunction();
            funcs["formatDate"] = new FormatDate();
            funcs["toShortDateString"] = new ToShortDateStringFunction();
            funcs["toShortTimeString"] = new ToShortTimeStringFunction();
            funcs["toDateTimeString"] = new ToDateTimeStringFunction();

            // Both spellings map to RangeFunction, so range and Range are accepted. Each key gets
            // its own instance.
            funcs["range"] = new RangeFunction();
            funcs["Range"] = new RangeFunction();
            funcs["concat"] = new ConcatFunction();
            funcs["indexOf"] = new IndexOfFunction();
            funcs["insert"] = new InsertFunction();
            funcs["length"] = new LengthFunction();
            funcs["padLeft"] = new PadLeftFunction();
            funcs["padRight"] = new PadRightFunction();
            funcs["remove"] = new RemoveFunction();
            funcs["replace"] = new ReplaceFunction();
            funcs["subString"] = new SubstringFunction();
            funcs["toLower"] = new ToLowerFunction();
            funcs["toUpper"] = new ToUpperFunction();
            funcs["trim"] = new TrimFunction();
            funcs["trimEnd"] = new TrimEndFunction();
            funcs["trimStart"] = new TrimStartFunction();
            funcs["regIsMatch"] = new RegIsMatchFunction();
            funcs["regReplace"] = new RegReplaceFunction();
            funcs["getMonthName"] = new GetMonthNameFunction();
            funcs["getDayOfWeekName"] = new GetDayOfWeekNameFunction();

            // The invariant culture is read-only, so a clone is needed before its DateTimeFormat
            // patterns can be changed.
            CultureInfo info = (CultureInfo)CultureInfo.InvariantCulture.Clone();

            // dates setting
            info.DateTimeFormat.ShortDatePattern = DateFormat;
            // The long patterns are set to the same values as the short ones, so both long and
            // short formatting of a DateTime give the fixed yyyy/MM/dd and HH:mm:ss layouts.
            info.DateTimeFormat.ShortTimePattern = TimeFormat;
            info.DateTimeFormat.FullDateTimePattern = DateTimeFormat;
            info.DateTimeFormat.LongDatePattern = DateFormat;
            info.DateTimeFormat.LongTimePattern = TimeFormat;

            // This sets the culture only on the thread that first touches the class and so runs
            // the static constructor. From then on, culture-dependent calls in this file, such as
            // ToShortDateString and the null provider in ParseExact, use these patterns on that
            // thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = info;
        }


        /// <summary>
        /// Fixed layouts shared by the .NET formatting and by the JavaScript translations, which
        /// put the same pattern text into the generated code so both sides format alike.
        /// </summary>
        public const string DateFormat = "yyyy/MM/dd";
        public const string TimeFormat = "HH:mm:ss";
        public const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss";


        /// <summary>
        /// Built-in functions keyed by expression name. It is filled only in the static
        /// constructor, and GetFunction checks it before userFuncs.
        /// </summary>
        static Hashtable funcs = new Hashtable();
        /// <summary>
        /// Functions added through RegisterFunction. A user function whose name matches a built-in
        /// is never returned by GetFunction, because the built-in table is searched first.
        /// </summary>
        static Hashtable userFuncs = new Hashtable();

        /// <summary>
        /// Lazily built list of the built-in names. It stays null until FuncsKeys is first read.
        /// </summary>
        static List<string> _funcsKeys = null;

        /// <summary>
        /// User functions
        /// </summary>
        internal static System.Collections.Hashtable UserFuncs
        {
            get { return BuiltInFunctions.userFuncs; }
        }

        /// <summary>
        /// Returns the built-in names as strings. The list is built on first access from funcs
        /// only, so user-registered names never appear in it. Because funcs is filled entirely in
        /// the static constructor, the cached list matches the table.
        /// </summary>
        internal static List<string> FuncsKeys
        {
            get
            {
                if (_funcsKeys != null)
                    return _funcsKeys;
                else
                {
                    _funcsKeys = new List<string>();

                    foreach (var item in funcs.Keys)
                    {
                        _funcsKeys.Add(item.ToString());
                    }

                    return _funcsKeys;
                }
            }
        }
        /// <summary>
        /// Register custom function
        /// </summary>
        /// <param name="functionName">Function name</param>
        /// <param name="function">Any custom function</param>
        public static void RegisterFunction(string functionName, IFunction function)
        {
            // The indexer assignment adds a new entry or overwrites an existing one, so
            // registering the same name twice keeps the last function.
            userFuncs[functionName] = function;
        }

        /// <summary>
        /// Unregister custom function
        /// </summary>
        /// <param name="functionName">Function name</param>
        public static void UnregisterFunction(string functionName)
        {
            // Removing a name that was never registered does nothing.
            if (userFuncs.ContainsKey(functionName))
            {
                userFuncs.Remove(functionName);
            }
        }

        /// <summary>
        /// Resolves a name to its implementation. Built-ins win over user functions of the same
        /// name. If neither table has the name, both Hashtable lookups give null and null is
        /// returned, so the caller must handle unknown names.
        /// </summary>
        public static IFunction GetFunction(string name)
        {
            IFunction function = (IFunction)funcs[name];
            if (function == null)
                function = (IFunction)userFuncs[name];
            return function;
        }

        /// <summary>
        /// Checks that exactly one value is supplied per target type, then converts each value to
        /// its target type. It returns a new array, so the caller's array is not changed. An entry
        /// of typeof(object) means any value is accepted as is, and null values are passed through
        /// without conversion or checking.
        /// </summary>
        static object[] CastParameters(
            string functionName, object[] values, Type[] distinationTypes)
        {
            // A wrong argument count fails here, before any conversion. For example, sin(1, 2)
            // against a single double target reports that one parameter is expected.
            if (values.Length != distinationTypes.Length)
                throw ExpressionExceptionBuilder.FunctionHasInvalidParameterCount(
                    functionName, distinationTypes.Length);

            object[] result = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                result[i] = values[i];
                // Only non-null values with a concrete target are converted. Other values are
                // copied unchanged from the line above.
                if (values[i] != null && distinationTypes[i] != typeof(object))
                {
                    // TypeUtilities.CastType does the actual conversion. The two overrides below
                    // still run afterwards for specific source and target pairs.
                    result[i] = TypeUtilities.CastType(values[i], distinationTypes[i]);

                    // A string is never accepted where a DateTime is required. Whatever the
                    // conversion produced is set to null, so the check below reports an invalid
                    // parameter type.
                    if (values[i].GetType() == typeof(string) && distinationTypes[i] == typeof(DateTime))
                        result[i] = null;
                    // A DateTime passed where a string is expected becomes the literal text
                    // "dateTimeObject" rather than a formatted date.
                    if (values[i].GetType() == typeof(DateTime) && distinationTypes[i] == typeof(string))
                        result[i] = "dateTimeObject";

                    // A null result means the value could not be used. The reported position is
                    // one-based, so the first argument is position 1.
                    if (result[i] == null)
                        throw ExpressionExceptionBuilder.FunctionParameterHasInvalidType(
                            functionName, i + 1, distinationTypes[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// Multi-way choice. The arguments come in pairs of condition and value, followed by one
        /// default value. The first true condition selects its paired value.
        /// </summary>
        class SwitchImplementation : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                // An even count would leave no default, so only odd counts are accepted. For
                // example, switch(c1, a, c2, b, d) has five arguments: two pairs and the default
                // d.
                if (prms.Length % 2 == 0)
                    throw ExpressionExceptionBuilder.FunctionRequeredOddParameterCount(name);

                // Conditions must already be bool. Unlike IfImplementation, no conversion is
                // attempted.
                if (!CheckTypes(prms))
                    throw ExpressionExceptionBuilder.FunctionHasInvalidTypeParameters(name);


                // Steps over the condition positions 0, 2, 4 and so on, stopping before the last
                // argument, which is the default.
                for (int i = 0; i < prms.Length - 1; i += 2)
                {
                    if ((bool)prms[i])
                        return prms[i + 1];
                }
                // Reached when no condition is true. With a single argument there are no pairs, so
                // that argument is returned directly.
                return prms[prms.Length - 1];
            }


            /// <summary>
            /// Emits an immediately invoked JavaScript function whose parameters var0 to varN
            /// receive the argument expressions. The body repeats the pair test of Evaluate. For
            /// three arguments the output is (function (var0,var1,var2){ if (var0) {return var1;}
            /// return var2; })(p0,p1,p2).
            /// </summary>
            public string TranslateToJS(string name, params string[] prms)
            {
                string res = "(function (var0";
                for (int i = 1; i < prms.Length; i++)
                    res += ",var" + i;
                res += "){\n";
                for (int i = 0; i < prms.Length - 1; i += 2)
                    res += "if (var" + i + ") {return var" + (i + 1) + ";}\n";
                res += "return var" + (prms.Length - 1) + ";\n";
                // The call site passes the original expressions in order, so var i in the body is
                // bound to prms[i].
                res += "})(" + prms[0];
                for (int i = 1; i < prms.Length; i++)
                    res += "," + prms[i];
                res += ")";



                return res;
            }

            /// <summary>
            /// Returns false if any even-position argument other than the last one is not a bool.
            /// Odd positions and the final default may be of any type. For example, in five
            /// arguments positions 0 and 2 are checked and position 4 is not.
            /// </summary>
            private bool CheckTypes(Object[] prms)
            {
                int i = 0;
                foreach (Object prm in prms)
                {
                    if (prm.GetType() != typeof(bool) &&
                    i % 2 == 0 && i != prms.Length - 1)
                        return false;
                    i++;
                }
                return true;
            }
        }

        /// <summary>
        /// Three-argument conditional. The first argument is converted to bool, and the chosen one
        /// of the other two is returned unchanged.
        /// </summary>
        class IfImplementation : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                // The object targets leave both branch values untouched. Only the condition goes
                // through conversion, and an unconvertible condition raises an invalid-type error.
                prms = CastParameters(name, prms, new Type[] { typeof(bool), typeof(object), typeof(object) }); ;

                if ((bool)prms[0])
                    return prms[1];
                else
                    return prms[2];
            }

            public string TranslateToJS(string name, params string[] prms)
            {



                // Produces a JavaScript conditional operator. The line breaks and spaces inside
                // the verbatim string are harmless whitespace in the output.
                string js = string.Format(@"{0}?
                    {1}           
                   :{2}
            ", prms[0], prms[1], prms[2]);


                return js;
            }
        }

        /// <summary>
        /// Formats a formattable value, such as a number or a date, with a .NET format string using
        /// the invariant culture.
        /// </summary>
        class FormatFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(IFormattable), typeof(String) });
                // Because the invariant culture is passed explicitly, this result does not depend
                // on the thread culture set in the static constructor.
                return (((IFormattable)prms[0]).ToString((String)prms[1], CultureInfo.InvariantCulture));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // The second argument arrives as a JavaScript string literal. Its surrounding
                // double quotes are removed so the bare format text can be put between single
                // quotes in the generated call. For example, "0.00" becomes 0.00, which then
                // appears as '0.00'.
                string sub = prms[1];
                if (sub[0] == '"')
                    sub = sub.Remove(0, 1);
                if (sub[sub.Length - 1] == '"')
                    sub = sub.Remove(sub.Length - 1);

                // The client-side netFormat helper takes the format first and the value second, so
                // the argument order is the reverse of the expression's.
                return string.Format("PerfectWidgets.Framework.Utilities.BuiltIn.netFormat('{0}',{1})", sub, prms[0]);
            }
        }

        class SinFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return (Math.Sin((double)prms[0]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.sin(" + prms[0] + ")";
            }
        }

        class AsinFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return (Math.Asin((double)prms[0]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.asin(" + prms[0] + ")";
            }
        }

        class CosFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return (Math.Cos((double)prms[0]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.cos(" + prms[0] + ")";
            }

        }

        class AcosFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return (Math.Acos((double)prms[0]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.acos(" + prms[0] + ")";
            }

        }

        class TanFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return (Math.Tan((double)prms[0]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.tan(" + prms[0] + ")";
            }

        }

        class AtanFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return (Math.Atan((double)prms[0]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.atan(" + prms[0] + ")";
            }

        }

        class Atan2Function : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double), typeof(double) });
                return (Math.Atan2((double)prms[0], (double)prms[1]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.atan2(" + prms[0] + "," + prms[1] + ")";
            }

        }

        /// <summary>
        /// Converts degrees to radians by multiplying by pi over 180. For example, 180 gives pi.
        /// </summary>
        class ToRadFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return ((double)prms[0] * Math.PI / 180);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "(" + prms[0] + "*(Math.PI / 180))";
            }

        }

        /// <summary>
        /// Converts radians to degrees by multiplying by 180 over pi.
        /// </summary>
        class ToDegFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return ((double)prms[0] * 180 / Math.PI);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "(" + prms[0] + "*(180 / Math.PI))";
            }

        }

        /// <summary>
        /// Takes no arguments, and any arguments that are supplied are ignored because no count
        /// check is done.
        /// </summary>
        class PiFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                return (Math.PI);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.PI";
            }
        }

        /// <summary>
        /// Squares its argument. The JavaScript version repeats the argument expression text, so
        /// that expression is evaluated twice in the generated code.
        /// </summary>
        class SqrFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return ((double)prms[0] * (double)prms[0]);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "(" + prms[0] + "*" + prms[0] + ")";
            }
        }

        class SqrtFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return (Math.Sqrt((double)prms[0]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.sqrt(" + prms[0] + ")";
            }

        }

        class LogFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return (Math.Log((double)prms[0]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.log(" + prms[0] + ")";
            }

        }

        class ExpFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return (Math.Exp((double)prms[0]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.exp(" + prms[0] + ")";
            }

        }

        /// <summary>
        /// Returns -1, 0 or 1 as an int in .NET. The JavaScript version uses an inline function so
        /// the argument expression is evaluated only once.
        /// </summary>
        class SignFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return (Math.Sign((double)prms[0]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return String.Format(
@"(function(var0){{
                        if(var0 < 0) return -1;
                        if(var0 > 0) return 1;
                        else   return 0; 
                }})({0})", prms[0]);
            }
        }
        class AbsFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(double) });
                return (Math.Abs((double)prms[0]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.abs(" + prms[0] + ")";
            }
        }

        /// <summary>
        /// Rounds to a whole number, or to a given number of decimal places when a second argument
        /// is present. The first argument must already be a double and is not converted.
        /// </summary>
        class RoundFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                // With one argument there is no digit count, so Math.Round rounds to an integral
                // value, returned as a double.
                if (prms.Length == 1)
                {
                    if (prms[0].GetType() != typeof(double))
                        throw ExpressionExceptionBuilder.FunctionHasInvalidTypeParameters(name);
                    return (Math.Round((double)prms[0]));
                }
                else if (prms.Length == 2)
                {
                    if (prms[0].GetType() != typeof(double))
                        throw ExpressionExceptionBuilder.FunctionHasInvalidTypeParameters(name);
                    // The digit count is converted to int through TypeUtilities. A value outside
                    // the range Math.Round accepts raises the framework's own exception and is not
                    // wrapped here.
                    return (Math.Round((double)prms[0], (int)TypeUtilities.CastType(
                        prms[1], typeof(int))));
                }
                else
                    throw ExpressionExceptionBuilder.FunctionOneOrTwoParametersRequered(name);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // Rounds by scaling. With var1 = 2 the multiplier is 100, so 2.345 becomes
                // Math.round(234.5) / 100 = 2.35. When only one argument is given, "0" is passed
                // and the multiplier is 1.
                return String.Format(
@"(function(var0,var1){{
                   var mlt = Math.pow(10,var1);
                   return Math.round(var0 * mlt)/mlt;
                }})({0},{1})", prms[0],prms.Length > 1? prms[1]:"0");
            }
        }

        class FloorFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                if (prms.Length == 1)
                {
                    if (prms[0].GetType() == typeof(double) ||
                        prms[0].GetType() == typeof(decimal))
                        return (Math.Floor(Convert.ToDouble(prms[0])));
                    else
                        throw ExpressionExceptionBuilder.FunctionHasInvalidTypeParameters(name);
                }
                else
                    throw ExpressionExceptionBuilder.FunctionHasInvalidParameterCount(name, 1);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.floor("+prms[0]+")";
            }
        }

        /// <summary>
        /// Same checks as FloorFunction, but rounds toward positive infinity.
        /// </summary>
        class CeilingFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                if (prms.Length == 1)
                {
                    if (prms[0].GetType() == typeof(double) ||
                        prms[0].GetType() == typeof(decimal))
                        return (Math.Ceiling(Convert.ToDouble(prms[0])));
                    else
                        throw ExpressionExceptionBuilder.FunctionHasInvalidTypeParameters(name);
                }
                else
                    throw ExpressionExceptionBuilder.FunctionHasInvalidParameterCount(name, 1);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "Math.ceil(" + prms[0] + ")";
            }
        }

        /// <summary>
        /// Allows a KeyValuePair result to be converted to double, using its numeric key, or to
        /// string, using its display name. Date parts returned as pairs can then still be used in
        /// arithmetic or text.
        /// </summary>
        class KeyValuePairTypeConverter : TypeConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(double) || destinationType == typeof(string))
                    return true;
                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                Object res = null;
                // The value is assumed to be a KeyValuePair, and its int key is widened to double.
                // For example, a month pair with key 3 becomes 3.0.
                if (destinationType == typeof(double))
                    res = (double)((KeyValuePair)value).Key;
                else
                    if (destinationType == typeof(string))
                        res = value.ToString();
                    else
                        res = base.ConvertTo(context, culture, value, destinationType);
                return res;
            }
        }

        /// <summary>
        /// A number paired with a display name, used for month and weekday results. Ordering,
        /// equality and hashing use only the key, and ToString gives only the name, so values sort
        /// by number but display as text.
        /// </summary>
        [TypeConverter(typeof(KeyValuePairTypeConverter))]
        class KeyValuePair : IComparable
        {
            public int Key
            {
                get { return key; }
            }

            public string Value
            {
                get { return _value; }
            }

            private int key;
            string _value;

            public KeyValuePair(int key, string value)
            {
                this.key = key;
                _value = value;
            }

            #region IComparable Members

            public int CompareTo(object obj)
            {
                // Key subtraction gives the usual sign convention. For example, key 3 compared
                // with key 5 gives -2, so month 3 sorts first. Comparing with an object that is
                // not a KeyValuePair fails at the cast.
                return this.key - ((KeyValuePair)obj).key;
            }

            #endregion

            public override string ToString()
            {
                return _value;
            }

            public override bool Equals(object obj)
            {
                // Two pairs with the same key are equal even if their names differ, which keeps
                // Equals consistent with CompareTo.
                return (obj is KeyValuePair) && (this.key == ((KeyValuePair)obj).key);
            }

            /// <summary>
            /// Returning the key as the hash is consistent with key-only equality.
            /// </summary>
            public override int GetHashCode()
            {
                return this.key;
            }
        }

        /// <summary>
        /// Returns the month as a KeyValuePair whose key is the 1-based month number and whose name
        /// comes from the current culture.
        /// </summary>
        class GetMonthFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                DateTime date = (DateTime)prms[0];
                // MonthNames is zero-based, so month 3 reads entry 2.
                return new KeyValuePair(date.Month, CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[date.Month - 1]);
            }
            /// <summary>
            /// JavaScript getMonth is zero-based, so 1 is added to match the .NET month number. The
            /// JavaScript result is a plain number with no name attached.
            /// </summary>
            public string TranslateToJS(string name, params string[] prms)
            {
                return "("+prms[0] + ".getMonth()+1)";
            }
        }

        /// <summary>
        /// Returns the weekday as a KeyValuePair whose key is arranged so that sorting follows the
        /// culture's first day of the week.
        /// </summary>
        class GetDayOfWeekFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });

                int firstDayOfWeek = (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                DateTime date = (DateTime)prms[0];
                int dow = (int)date.DayOfWeek;

                // Days that come before the culture's first day get 100 added so they sort after
                // the last day. For example, if the first day were Monday (1), Sunday (0) would
                // get key 100 and sort after Saturday (6). The name is still looked up with the
                // unshifted index.
                int key = dow < firstDayOfWeek ? dow + 100 : dow;
                return new KeyValuePair(key, CultureInfo.CurrentCulture.DateTimeFormat.DayNames[dow]);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // JavaScript getDay returns the plain day number, with Sunday as 0, without the
                // shifted key or the name.
                return "("+prms[0] + ".getDay())";
            }
        }

        /// <summary>
        /// Returns only the weekday name from the current culture. The JavaScript version formats
        /// the date with the full-day-name pattern dddd.
        /// </summary>
        class GetDayOfWeekNameFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });

                DateTime date = (DateTime)prms[0];
                int dow = (int)date.DayOfWeek;

                return CultureInfo.CurrentCulture.DateTimeFormat.DayNames[dow];
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return String.Format("(PerfectWidgets.Framework.Utilities.BuiltIn.netFormat('dddd', {0}))", prms[0]);
            }
        }

        /// <summary>
        /// Formats a date with the given .NET pattern. Unlike most functions here, it casts its two
        /// arguments directly instead of going through CastParameters, so the count and types are
        /// not converted or checked first.
        /// </summary>
        class FormatDate : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                // The format goes through the current thread culture, which the static constructor
                // set to the invariant clone with fixed date patterns.
                return (((DateTime)prms[0]).ToString((String)prms[1]));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return String.Format("(PerfectWidgets.Framework.Utilities.BuiltIn.netFormat('{1}', {0}))", prms[0], prms[1]);
            }
        }

        /// <summary>
        /// Returns the quarter, 1 to 4, as an int.
        /// </summary>
        class GetQuarterFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                int month = ((DateTime)prms[0]).Month - 1;
                // Uses the zero-based month. For example, month 8 gives 7, then 7 - 7 % 3 = 6, and
                // 6 / 3 + 1 = 3. Months 1 to 3 give quarter 1.
                return (int)((month - month % 3) / 3 + 1);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // JavaScript getMonth is already zero-based, so the same formula applies without
                // subtracting 1.
                return String.Format(@"
                (function(date){{
                    var d = date.getMonth();
                    return ((d - (d % 3)) / 3 + 1);
                }})({0})", prms[0]);
            }
        }

        /// <summary>
        /// Adds a whole number of days. The count is converted to int, so fractional days are not
        /// supported through this path.
        /// </summary>
        class AddDaysFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime), typeof(int) });
                // Going past the DateTime range throws ArgumentOutOfRangeException, which is
                // rewrapped as a CalculateException so callers see the calculator's exception
                // type. The other add functions do the same.
                try
                {
                    return (((DateTime)prms[0]).AddDays((int)prms[1]));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // Adds days as milliseconds, days times 86,400,000, to the epoch time and builds a
                // new Date, so the input Date object is not changed.
                return String.Format(@"
            (function(date,days){{
            return new Date(date.getTime() + (days*24*60*60*1000));
            }})({0},{1})", prms[0], prms[1]);
            }
        }

        class AddHoursFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime), typeof(int) });
                try
                {
                    return (((DateTime)prms[0]).AddHours((int)prms[1]));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                
                return String.Format(@"
            (function(var0,var1){{
            return new Date(var0.getTime() + (var1*60*60*1000));
            }})({0},{1})", prms[0], prms[1]);
            }
        }

        class AddMinutesFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime), typeof(int) });
                try
                {
                    return (((DateTime)prms[0]).AddMinutes((int)prms[1]));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return String.Format(@"
            (function(var0,var1){{
            return new Date(var0.getTime() + (var1*60*1000));
            }})({0},{1})", prms[0], prms[1]);
            }
        }

        /// <summary>
        /// Adds calendar months. AddMonths clamps the day to the target month's length, so it is
        /// not a fixed number of days.
        /// </summary>
        class AddMonthsFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime), typeof(int) });
                try
                {
                    return (((DateTime)prms[0]).AddMonths((int)prms[1]));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // Copies the input date first so setMonth changes only the copy. setMonth accepts
                // values beyond 11 and rolls them into later years.
                return String.Format(@"
            (function(var0,var1){{
            var res = new Date(var0.getTime());
            res.setMonth(var0.getMonth() + var1);
            return res;
            }})({0},{1})", prms[0], prms[1]);
            }
        }

        class AddSecondsFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime), typeof(int) });
                try
                {
                    return (((DateTime)prms[0]).AddSeconds((int)prms[1]));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return String.Format(@"
            (function(var0,var1){{
            return new Date(var0.getTime() + (var1*1000));
            }})({0},{1})", prms[0], prms[1]);
            }
        }

        class AddYearsFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime), typeof(int) });
                try
                {
                    return (((DateTime)prms[0]).AddYears((int)prms[1]));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // Same copy-then-set approach as the months translation, applied to the full year.
                return String.Format(@"
            (function(var0,var1){{
            var res = new Date(var0.getTime());
            res.setFullYear(var0.getFullYear() + var1);
            return res;
            }})({0},{1})", prms[0], prms[1]);
            }
        }

        /// <summary>
        /// Returns the same date with the time of day set to midnight.
        /// </summary>
        class GetDateFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                return (((DateTime)prms[0]).Date);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // Truncates the millisecond timestamp to a whole multiple of one day. getTime
                // counts from the UTC epoch, so the cut falls at UTC midnight.
                return String.Format(@"
            (function(var0){{
            var dayInMillis = 24*60*60*1000;
            return new Date(Math.floor(var0.getTime() / dayInMillis) * dayInMillis);
            }})({0})", prms[0]);
            }
        }

        class GetDayOfMonthFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                return (((DateTime)prms[0]).Day);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return prms[0] + ".getDate()";
            }
        }

        /// <summary>
        /// Returns the full month name from the current culture's DateTimeFormatInfo. The
        /// JavaScript version formats with the MMMM pattern.
        /// </summary>
        class GetMonthNameFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                return DateTimeFormatInfo.CurrentInfo.MonthNames[((DateTime)prms[0]).Month - 1];
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return String.Format("(PerfectWidgets.Framework.Utilities.BuiltIn.netFormat('MMMM', {0}))", prms[0]);
            }
        }

        /// <summary>
        /// Returns the 1-based day of the year.
        /// </summary>
        class GetDayOfYearFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                return (((DateTime)prms[0]).DayOfYear);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // Counts days from midnight on the first of January of the same year and rounds
                // up. For example, a time one and a half days past that midnight gives 2.
                return String.Format(@"(function(var0) {{
                var onejan = new Date(var0.getFullYear(),0,1);
                return Math.ceil((var0 - onejan) / 86400000);
                }})({0})", prms[0]);
            }
        }

        class GetYearFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                return (((DateTime)prms[0]).Year);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return prms[0]+".getFullYear()";
            }
        }

        /// <summary>
        /// Parses text that must match DateTimeFormat exactly, year first and then time down to
        /// seconds. Text in any other layout makes ParseExact throw a FormatException, which is not
        /// wrapped here.
        /// </summary>
        class ParseDateFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string) });
                String s = (String)prms[0];
                // The null provider means the current culture is used, so the slash and colon in
                // the pattern are matched against that culture's separators, which the static
                // constructor took from the invariant clone.
                DateTime dt = DateTime.ParseExact(s, DateTimeFormat, null);
                return (dt);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // The JavaScript translation leaves the parsing to the browser's Date.parse, which
                // does not use DateTimeFormat.
                return "(new Date(Date.parse(" + prms[0] + ")))";
            }
        }

        /// <summary>
        /// Returns the local current time on each call. Any arguments are ignored.
        /// </summary>
        class GetNowFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                DateTime dt = DateTime.Now;
                return (dt);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return "(new Date())";
            }
        }

        class GetHourFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                return (((DateTime)prms[0]).Hour);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return prms[0] + ".getHours()";
            }
        }

        class GetMinuteFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                return (((DateTime)prms[0]).Minute);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return prms[0] + ".getMinutes()";
            }
        }

        class GetSecondFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                return (((DateTime)prms[0]).Second);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return prms[0] + ".getSeconds()";
            }
        }

        /// <summary>
        /// Uses the culture's ShortDatePattern, which the static constructor set to DateFormat on
        /// that thread. The JavaScript version uses DateFormat directly, so both sides give the
        /// same layout.
        /// </summary>
        class ToShortDateStringFunction : IFunction    
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                return (((DateTime)prms[0]).ToShortDateString());
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return String.Format("(PerfectWidgets.Framework.Utilities.BuiltIn.netFormat('{1}', {0}))", prms[0], DateFormat);
            }
        }

        /// <summary>
        /// Same arrangement as the short date function, using ShortTimePattern and TimeFormat.
        /// </summary>
        class ToShortTimeStringFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                return (((DateTime)prms[0]).ToShortTimeString());
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return String.Format("(PerfectWidgets.Framework.Utilities.BuiltIn.netFormat('{1}', {0}))", prms[0], TimeFormat);
            }
        }

        /// <summary>
        /// Formats with the fixed DateTimeFormat pattern whatever the culture's patterns are.
        /// </summary>
        class ToDateTimeStringFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(DateTime) });
                return (((DateTime)prms[0]).ToString(DateTimeFormat));
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // Calls a _netFormat method on the Date value itself with the same pattern,
                // instead of the standalone netFormat helper that the other date formatters use.
                return String.Format("{0}._netFormat('{1}',0)", prms[0], DateTimeFormat);
            }
        }

        /// <summary>
        /// Maps a number to the bucket of width rangeSize that contains it, counting from
        /// zeroPoint. The result is built by RangeValue.GetRange.
        /// </summary>
        class RangeFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] parameters)
            {
                if (parameters.Length != 3)
                    throw ExpressionExceptionBuilder.FunctionHasInvalidParameterCount(name, 3);

                // All three arguments are converted to double through TypeUtilities, without
                // CastParameters, after the count check above.
                double value = (double)TypeUtilities.CastType(parameters[0], typeof(double));
                double rangeSize = (double)TypeUtilities.CastType(parameters[1], typeof(double));
                double zeroPoint = (double)TypeUtilities.CastType(parameters[2], typeof(double));



                return RangeValue.GetRange(value, rangeSize, zeroPoint);
            }

            public string TranslateToJS(string name, params string[] prms)
            {
                // Computes the bucket inline. For value 17, size 5 and zero point 0, n = floor(17
                // / 5) = 3, min = 15 and max = 20. Values below the zero point give a negative n,
                // so -1 falls in the bucket from -5 to 0.
                return String.Format(
@"(function(value, rangeSize, zeroPoint){{
                    var n = Math.floor((value - zeroPoint) / rangeSize);
			        var min = n * rangeSize + zeroPoint;
			        var max = (n + 1) * rangeSize + zeroPoint;
                    var res = new PerfectWidgets.Framework.DataObjects.RangeValue(min, max);
			        return res;
                }}          
                )({0},{1},{2})", prms[0], prms[1], prms[2]);
            }

        }

        /// <summary>
        /// Joins two strings. Non-string arguments are converted to string first, and a DateTime
        /// becomes the fixed text described in CastParameters.
        /// </summary>
        class ConcatFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string), typeof(string) });
                return (String)prms[0] + (String)prms[1];
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return prms[0] + "+" + prms[1];
            }
        }

        /// <summary>
        /// Finds a substring, optionally starting at a given index. Returns -1 when it is not
        /// found.
        /// </summary>
        class IndexOfFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                Object res;
                // Three arguments mean the third is the start index. A start beyond the string
                // length throws ArgumentOutOfRangeException, which is rewrapped as a
                // CalculateException.
                if (prms.Length == 3)
                {
                    prms = CastParameters(name, prms, new Type[] { typeof(string), typeof(string), typeof(int) });
                    try
                    {
                        res = ((String)prms[0]).IndexOf((String)prms[1], (int)prms[2]);
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        throw new CalculateException(ex.Message, ex);
                    }
                }
                else
                    if (prms.Length == 2)
                    {
                        prms = CastParameters(name, prms, new Type[] { typeof(string), typeof(string) });
                        try
                        {
                            res = ((String)prms[0]).IndexOf((String)prms[1]);
                        }
                        catch (ArgumentOutOfRangeException ex)
                        {
                            throw new CalculateException(ex.Message, ex);
                        }
                    }
                    else
                        throw ExpressionExceptionBuilder.FunctionHasInvalidParameterCount(name, 2);
                return res;

            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // The JavaScript call always passes a start position, using 0 when the expression
                // gave only two arguments, so both forms share one template.
                return String.Format("{0}.indexOf({1},{2})", prms[0], prms[1], prms.Length > 2 ? prms[2] : "0");
            }
        }

        /// <summary>
        /// Inserts text at a character index. An index below 0 or above the length is reported as a
        /// CalculateException.
        /// </summary>
        class InsertFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string), typeof(int), typeof(string) });
                try
                {
                    return (((String)prms[0]).Insert((int)prms[1], (string)prms[2]));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // Splices with two substring calls. For example, with "abc", index 1 and "X" it
                // gives "a" + "X" + "bc" = "aXbc".
                return String.Format("({0}.substring(0,{1}) + {2} + {0}.substring({1}))", prms[0], prms[1], prms[2]);
            }
        }

        class LengthFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string) });
                return (((String)prms[0]).Length);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return prms[0] + ".length";
            }
        }

        /// <summary>
        /// Pads on the left to a total width. Only the first character of the third argument is
        /// used as the pad character, and a negative width is reported as a CalculateException.
        /// </summary>
        class PadLeftFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string), typeof(int), typeof(string) });
                try
                {
                    // ArgumentException is caught because the exception PadLeft raises for a
                    // negative width derives from it.
                    return (((string)prms[0]).PadLeft((int)prms[1], (((string)prms[2]))[0]));
                }
                catch (ArgumentException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // Prepends the pad string once for each missing position. For example, "7", width
                // 3 and "0" give "00" + "7" = "007". The whole third argument is repeated, not
                // only its first character.
                return String.Format(
@"(function(input, lgt, chr){{          
                    var result ="""";          
                    for (var i = input.length; i < lgt; i++){{
                        result = result + chr;
                    }}
                    return result + input;
                }})({0},{1},{2})", prms[0], prms[1], prms[2]);
            }
        }

        /// <summary>
        /// Same as PadLeftFunction, but the padding goes after the input.
        /// </summary>
        class PadRightFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string), typeof(int), typeof(string) });
                try
                {
                    return (((string)prms[0]).PadRight((int)prms[1], (((string)prms[2]))[0]));
                }
                catch (ArgumentException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return String.Format(
@"(function(var0, var1, var2){{          
                    var result ="""";          
                    for (var i = var0.length; i < var1; i++){{
                        result = result+ var2;
                    }}
                    return var0 + result;
                }})({0},{1},{2})", prms[0], prms[1], prms[2]);
            }
        }

        /// <summary>
        /// Deletes a run of characters given by start index and count. Out-of-range values become a
        /// CalculateException.
        /// </summary>
        class RemoveFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string), typeof(int), typeof(int) });
                try
                {
                    return (((string)prms[0]).Remove((int)prms[1], (int)prms[2]));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // Keeps the text before the start and after start plus count. For example,
                // "abcdef", 1 and 2 give "a" + "def" = "adef".
                return String.Format("({0}.substring(0,{1}) + {0}.substring({1}+{2}))", prms[0], prms[1], prms[2]);
            }
        }

        /// <summary>
        /// Replaces every occurrence of the second string with the third. In .NET the search text
        /// is literal.
        /// </summary>
        class ReplaceFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string), typeof(string), typeof(string) });
                try
                {
                    return (((String)prms[0]).Replace((String)prms[1], (String)prms[2]));
                }
                catch (ArgumentException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // The JavaScript version builds a RegExp with the global flag so every occurrence
                // is replaced, which means the search text is read as a regular expression pattern
                // there.
                return String.Format(
@"
            (function(var0,var1,var2){{
            return var0.replace(new RegExp(var1, 'g'),var2);
            }})({0},{1},{2})", prms[0], prms[1], prms[2]);
            }

        }

        /// <summary>
        /// Takes a substring by start index and length. A range past the end is reported as a
        /// CalculateException.
        /// </summary>
        class SubstringFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string), typeof(int), typeof(int) });
                try
                {
                    return (((String)prms[0]).Substring((int)prms[1], (int)prms[2]));
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    throw new CalculateException(ex.Message, ex);
                }
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // JavaScript substr also takes a start and a length, so the arguments map across
                // unchanged.
                return String.Format("{0}.substr({1},{2})", prms[0], prms[1], prms[2]);
            }
        }

        class ToLowerFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string) });
                return (((String)prms[0]).ToLower());
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(prms[0]);
                sb.Append(".toLowerCase()");
                return sb.ToString();
            }
        }

        class ToUpperFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string) });
                return (((String)prms[0]).ToUpper());
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(prms[0]);
                sb.Append(".toUpperCase()");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Removes leading and trailing white space in .NET.
        /// </summary>
        class TrimFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string) });
                return (((String)prms[0]).Trim());
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Immediately invoked JavaScript helper. It first strips trailing copies of c, and
                // returns early if nothing is left, then strips leading copies. The call below
                // passes a single space as c, so the generated code removes only space characters.
                sb.Append(
                    @"function(str, c) { c = c?c:' '; var i=str.length-1; for(;i>=0 && str.charAt(i)==c;i--); var trimend = str.substring(0,i+1); if (trimend.length == 0) return trimend; c = c ? c : ' '; i = 0; var val = 0; for (; trimend.charAt(i) == c && i < trimend.length; i++);return trimend.substring(i);}(");
                sb.Append(prms[0]);
                sb.Append(@",' ')");
                return sb.ToString();
            }
        }

        class TrimEndFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string) });
                return (((String)prms[0]).TrimEnd());
            }
            /// <summary>
            /// Inline helper that walks back from the end while the character equals c, then keeps
            /// the prefix up to that point.
            /// </summary>
            public string TranslateToJS(string name, params string[] prms)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(
        @"function(str, c){c = c?c:' ';var i=str.length-1;for(;i>=0 && str.charAt(i)==c;i--);return str.substring(0,i+1);}(");
                sb.Append(prms[0]);
                sb.Append(@",' ')");
                return sb.ToString();
            }
        }

        class TrimStartFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string) });
                return (((String)prms[0]).TrimStart());
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Inline helper that walks forward while the character equals c, then returns the
                // rest of the string. An empty string is returned at once.
                sb.Append(
            @"function (str,c) { if (str.length == 0) return str;	c = c ? c : ' '; var i = 0;	var val = 0; for (; str.charAt(i) == c && i < str.length; i++); return str.substring(i);}(");
                sb.Append(prms[0]);
                sb.Append(@",' ')");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Tests whether the pattern (second argument) matches anywhere in the input (first
        /// argument).
        /// </summary>
        class RegIsMatchFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string), typeof(string) });
                return Regex.IsMatch((String)prms[0], (String)prms[1]);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                // match returns null when nothing matches, so comparing with null gives the
                // boolean result.
                return String.Format("({0}.match(new RegExp({1},'g')) != null)", prms[0], prms[1]);
            }
        }

        /// <summary>
        /// Replaces every match of a regular expression pattern with the replacement text. Both the
        /// .NET and JavaScript versions replace all matches.
        /// </summary>
        class RegReplaceFunction : IFunction
        {
            public Object Evaluate(string name, params Object[] prms)
            {
                prms = CastParameters(name, prms, new Type[] { typeof(string), typeof(string), typeof(string) });
                return Regex.Replace((String)prms[0], (String)prms[1], (String)prms[2]);
            }
            public string TranslateToJS(string name, params string[] prms)
            {
                return String.Format("{0}.replace(new RegExp({1},'g'),{2})", prms[0], prms[1], prms[2]);
            }
        }


    }
}
