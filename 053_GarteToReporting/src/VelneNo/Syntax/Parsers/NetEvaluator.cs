/*
 * Evaluates conditional expressions that can test defined symbols, working over a syntax tree, and
 * keeps a list of text regions marked as undefined. Eval dispatches on a node's numeric type code,
 * evaluates the children recursively, and passes the boxed results to small typed operator
 * helpers. Each helper returns null when the operand types don't fit, so one null flows up through
 * every enclosing operator. Leaf text becomes a value through IsLiteral, and an identifier that is
 * not a literal is looked up among the stored defines. The public boolean EvaluateExpression turns
 * any non-bool outcome into false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace GarteTo.Reporting.VelneNo.Syntax.Parsers
{
  public class NetEvaluator : IExpressionEvaluator
  {
    /// <summary>
    /// Type tests compare the exact runtime type rather than using assignability, so only boxed
    /// bool, int, double and string count; a long, float or decimal operand makes every operator
    /// below return null.
    /// </summary>
    private bool IsBool(object obj)
    {
      return obj != null && obj.GetType() == typeof(bool);
    }

    private bool IsInteger(object obj)
    {
      return obj != null && obj.GetType() == typeof(Int32);
    }

    private bool IsString(object obj)
    {
      return obj != null && obj.GetType() == typeof(string);
    }

    /// <summary>
    /// Numeric means int or double only; helpers that accept numeric operands convert both to
    /// double, so mixing int and double always yields a double result.
    /// </summary>
    private bool IsNumeric(object obj)
    {
      return IsInteger(obj) || obj != null && obj.GetType() == typeof(double);
    }

    /// <summary>
    /// Both operands have already been evaluated by Eval before this runs, so there is no
    /// short-circuit; a null or non-bool on either side gives null rather than a partial answer.
    /// </summary>
    private object EvaluateLogicalOr(object obj1, object obj2)
    {
      if (IsBool(obj1) && IsBool(obj2))
        return (bool)obj1 || (bool)obj2;
      return null;
    }

    private object EvaluateLogicalAnd(object obj1, object obj2)
    {
      if (IsBool(obj1) && IsBool(obj2))
        return (bool)obj1 && (bool)obj2;
      return null;
    }

    /// <summary>
    /// Numbers compare as doubles, so 2 == 2.0 is true; mismatched kinds such as a bool against an
    /// int give null, which the top-level EvaluateExpression reports as false.
    /// </summary>
    private object EvaluateEqual(object obj1, object obj2)
    {
      if (IsBool(obj1) && IsBool(obj2))
        return (bool)obj1 == (bool)obj2;

      if (IsNumeric(obj1) && IsNumeric(obj2))
        return Convert.ToDouble(obj1) == Convert.ToDouble(obj2);

      if (IsString(obj1) && IsString(obj2))
        return (string)obj1 == (string)obj2;

      return null;
    }

    private object EvaluateNotEqual(object obj1, object obj2)
    {
      if (IsBool(obj1) && IsBool(obj2))
        return !((bool)obj1 == (bool)obj2);

      if (IsNumeric(obj1) && IsNumeric(obj2))
        return !(Convert.ToDouble(obj1) == Convert.ToDouble(obj2));

      if (IsString(obj1) && IsString(obj2))
        return (string)obj1 != (string)obj2;

      return null;
    }

    /// <summary>
    /// Ordering is defined only for numbers; comparing strings or bools yields null.
    /// </summary>
    private object EvaluateLess(object obj1, object obj2)
    {
      if (IsNumeric(obj1) && IsNumeric(obj2))
        return Convert.ToDouble(obj1) < Convert.ToDouble(obj2);
      return null;
    }

    private object EvaluateMore(object obj1, object obj2)
    {
      if (IsNumeric(obj1) && IsNumeric(obj2))
        return Convert.ToDouble(obj1) > Convert.ToDouble(obj2);
      return null;
    }

    private object EvaluateLessOrEqual(object obj1, object obj2)
    {
      if (IsNumeric(obj1) && IsNumeric(obj2))
        return Convert.ToDouble(obj1) <= Convert.ToDouble(obj2);
      return null;
    }

    private object EvaluateMoreOrEqual(object obj1, object obj2)
    {
      if (IsNumeric(obj1) && IsNumeric(obj2))
        return Convert.ToDouble(obj1) >= Convert.ToDouble(obj2);
      return null;
    }

    /// <summary>
    /// Serves as both a non-short-circuit logical or on bools and a bitwise or on ints, e.g. 5 | 2
    /// = 7; an int mixed with a double gives null.
    /// </summary>
    private object EvaluateOr(object obj1, object obj2)
    {
      if (IsBool(obj1) && IsBool(obj2))
        return (bool)obj1 | (bool)obj2;

      if (IsInteger(obj1) && IsInteger(obj2))
        return (int)obj1 | (int)obj2;

      return null;
    }

    private object EvaluateAnd(object obj1, object obj2)
    {
      if (IsBool(obj1) && IsBool(obj2))
        return  (bool)obj1 & (bool)obj2;

      if (IsInteger(obj1) && IsInteger(obj2))
        return (int)obj1 & (int)obj2;

      return null;
    }

    private object EvaluateXor(object obj1, object obj2)
    {
      if (IsBool(obj1) && IsBool(obj2))
        return (bool)obj1 ^ (bool)obj2;

      if (IsInteger(obj1) && IsInteger(obj2))
        return (int)obj1 ^ (int)obj2;

      return null;
    }

    /// <summary>
    /// C# masks an int shift count to its low five bits, so 1 &lt;&lt; 33 evaluates to 2, not 0.
    /// </summary>
    private object EvaluateShiftLeft(object obj1, object obj2)
    {
      if (IsInteger(obj1) && IsInteger(obj2))
        return (int)obj1 << (int)obj2;

      return null;
    }

    private object EvaluateShiftRight(object obj1, object obj2)
    {
      if (IsInteger(obj1) && IsInteger(obj2))
        return (int)obj1 >> (int)obj2;
      return null;
    }

    /// <summary>
    /// The int branch is checked first so that int + int stays int (2 + 3 = 5); only when a double
    /// is involved does the numeric branch widen, e.g. 3 + 0.5 = 3.5. Strings concatenate, but a
    /// string plus a number is null.
    /// </summary>
    private object EvaluatePlus(object obj1, object obj2)
    {
      if (IsInteger(obj1) && IsInteger(obj2))
        return (int)obj1 + (int)obj2;

      if (IsNumeric(obj1) && IsNumeric(obj2))
        return Convert.ToDouble(obj1) + Convert.ToDouble(obj2);

      if (IsString(obj1) && IsString(obj2))
        return (string)obj1 + (string)obj2;
      return null;
    }

    private object EvaluateMinus(object obj1, object obj2)
    {
      if (IsInteger(obj1) && IsInteger(obj2))
        return (int)obj1 - (int)obj2;

      if (IsNumeric(obj1) && IsNumeric(obj2))
        return Convert.ToDouble(obj1) - Convert.ToDouble(obj2);

      return null;
    }

    private object EvaluateMul(object obj1, object obj2)
    {
      if (IsInteger(obj1) && IsInteger(obj2))
        return (int)obj1 * (int)obj2;

      if (IsNumeric(obj1) && IsNumeric(obj2))
        return Convert.ToDouble(obj1) * Convert.ToDouble(obj2);

      return null;
    }

    /// <summary>
    /// A zero divisor returns null instead of throwing or producing infinity. Int division
    /// truncates toward zero, so 7 / 2 = 3 while 7.0 / 2 = 3.5.
    /// </summary>
    private object EvaluateDiv(object obj1, object obj2)
    {
      if (IsInteger(obj1) && IsInteger(obj2))
      {
        if ((int)obj2 == 0)
          return null;
        return (int)obj1 / (int)obj2;
      }

      if (IsNumeric(obj1) && IsNumeric(obj2))
      {
        if (Convert.ToDouble(obj2) == 0.0)
          return null;
        return Convert.ToDouble(obj1) / Convert.ToDouble(obj2);
      }

      return null;
    }

    /// <summary>
    /// As with division, a zero divisor gives null. The C# remainder keeps the dividend's sign, so
    /// -7 % 3 = -1.
    /// </summary>
    private object EvaluateMod(object obj1, object obj2)
    {
      if (IsInteger(obj1) && IsInteger(obj2))
      {
        if ((int)obj2 == 0)
          return null;
        return (int)obj1 % (int)obj2;
      }

      if (IsNumeric(obj1) && IsNumeric(obj2))
      {
        if (Convert.ToDouble(obj2) == 0.0)
          return null;
        return Convert.ToDouble(obj1) % Convert.ToDouble(obj2);
      }

      return null;
    }

    /// <summary>
    /// Power is computed in double by Math.Pow and cast back to int: 2 ^ 10 = 1024, while 2 ^ -1 =
    /// 0.5 truncates to 0. Double operands are not accepted here.
    /// </summary>
    private object EvaluateExp(object obj1, object obj2)
    {
      if (IsInteger(obj1) && IsInteger(obj2))
        return (int)Math.Pow((int)obj1, (int)obj2);

      return null;
    }

    /// <summary>
    /// Unary overloads take one already-evaluated operand; the int test runs first, so the double
    /// cast is reached only for a boxed double.
    /// </summary>
    private object EvaluatePlus(object obj)
    {
      if (IsInteger(obj))
        return (int)obj;

      if (IsNumeric(obj))
        return (double)obj;

      return null;
    }

    private object EvaluateMinus(object obj)
    {
      if (IsInteger(obj))
        return -(int)obj;

      if (IsNumeric(obj))
        return -(double)obj;

      return null;
    }

    private object EvaluateInc(object obj)
    {
      return EvaluatePlus(obj);
    }

    private object EvaluateDec(object obj)
    {
      return EvaluateMinus(obj);
    }

    /// <summary>
    /// Handles both logical and bitwise negation: a bool is inverted, an int is complemented, e.g.
    /// ~5 = -6.
    /// </summary>
    private object EvaluateNot(object obj)
    {
      if (IsBool(obj))
        return !((bool)obj);

      if (IsInteger(obj))
        return ~((int)obj);

      return null;
    }

    /// <summary>
    /// Returns null for any text that IsLiteral rejects, which tells EvaluateExpression(string) to
    /// fall back to the define lookup.
    /// </summary>
    private object EvaluatePrimaryExpression(string value)
    {
      object retVal;

      if (IsLiteral(value, out retVal))
        return retVal;

      return null;
    }

    /// <summary>
    /// Looks for the first stored define with this name. An unknown name evaluates to false rather
    /// than null, so a test on an undefined symbol stays a valid bool.
    /// </summary>
    protected virtual object EvaluateDefine(string name)
    {
      foreach (ISyntaxNode node in defines)
        if (node.Name == name)
          return EvaluateMacro(node);

      return false;
    }

    /// <summary>
    /// A define with no children, a bare name, counts as true; otherwise its value is the
    /// evaluation of its first child node.
    /// </summary>
    protected virtual object EvaluateMacro(ISyntaxNode node)
    {
      if (!node.HasChildren)
        return true;

      return Eval(node.ChildList[0]);
    }

    /// <summary>
    /// Every operator case checks the child count first and returns null for a malformed node. Each
    /// operand is evaluated before its helper is called.
    /// </summary>
    protected virtual object Eval(ISyntaxNode node)
    {
      switch (node.NodeType)
      {
        case 154: //Identifier
          {
            return EvaluateExpression(node.Name);
          }

        #region Evaluate Logical Or

        case 169:
          {
            if (node.ChildCount != 1)
              return null;

            return Eval(node.ChildList[0]);
          }

        case 138: //Or Exp
          {
            if (node.ChildCount != 2)
              return null;

            return EvaluateOr(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
          }

        case 136: //Logical Or Exp
          {
            if (node.ChildCount != 2)
              return null;

            return EvaluateLogicalOr(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
          }
        #endregion

        #region Evaluate Logical And
        case 137: //And Exp
          {
            if (node.ChildCount != 2)
              return null;

            return EvaluateAnd(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
          }

        case 140: //Logical And Exp
          {
            if (node.ChildCount != 2)
              return null;

            return EvaluateLogicalAnd(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
          }
        #endregion

        #region Evaluate xor
        case 139: //Xor
          {
            if (node.ChildCount != 2)
              return null;

            return EvaluateXor(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
          }
        #endregion

        #region Evaluate Equal
        // Two node types share this case, and the operator text in Name picks the comparison; both
        // "=" and "==" mean equality.
        case 142: //Equal
        case 197:
          {
            if (node.ChildCount != 2)
              return null;

            switch (node.Name)
            {
              case "=":
              case "==":
                return EvaluateEqual(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              case "<>":
              case "!=":
                return EvaluateNotEqual(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              default:
                return null;
            }
          }
        #endregion

        #region Evaluate Relational
        case 143: //Relational
          {
            if (node.ChildCount != 2)
              return null;

            switch (node.Name)
            {
              case "<":
                return EvaluateLess(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              case ">":
                return EvaluateMore(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              case "<=":
                return EvaluateLessOrEqual(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              case ">=":
                return EvaluateMoreOrEqual(Eval(node.ChildList[0]), Eval(node.ChildList[1]));

              default:
                return null;
            }
          }
        #endregion
  
        #region Evaluate shift
        case 145: //shift(left or right)
          {
            if (node.ChildCount != 2)
              return null;

            switch (node.Name)
            {
              case "<<":
                return EvaluateShiftLeft(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              case ">>":
                return EvaluateShiftRight(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              default:
                return null;
            }
          }
        #endregion

        #region Evalaute plus or minus
        case 146: //Aditive exp plus or minus
          {
            if (node.ChildCount != 2)
              return null;

            switch (node.Name)
            {
              case "+":
                return EvaluatePlus(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              case "-":
                return EvaluateMinus(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              default:
                return null;
            }
          }
        #endregion

        #region Evaluate Multilicative
        case 147: //Multilicative
          {
            if (node.ChildCount != 2)
              return null;

            // Operator text is lower-cased so that "MOD" and "Mod" match "mod"; "\\" is treated
            // the same as "/".
            switch (node.Name.ToLower())
            {
              case "*":
                return EvaluateMul(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              case "/":
              case "\\":
                return EvaluateDiv(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              case "%":
              case "mod":
                return EvaluateMod(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              case "^":
                return EvaluateExp(Eval(node.ChildList[0]), Eval(node.ChildList[1]));
              default:
                return null;
            }
          }
        #endregion

        #region Define Exression
        // Expects two children, the first named "defined". The operand is reached by walking from
        // the second child to its first child and then evaluating that node's first child; any
        // other shape returns null.
        case 164: //Define Expression
          {
            if (node.ChildCount == 2)
            {
              if (node.ChildList[0].Name == "defined")
              {
                node = node.ChildList[1];
                if (node.HasChildren)
                {
                  node = node.ChildList[0];
                  if (node.HasChildren)
                    return Eval(node.ChildList[0]);
                }
              }
            }

            return null;
          }
        #endregion

        #region Evaluate Uniry
        case 148: //operators
          {
            if (node.ChildCount == 1)
            {
              // Lower-casing lets "NOT" match. "~", "!" and "not" all route to EvaluateNot, whose
              // bool or int handling decides between logical and bitwise negation.
              switch (node.Name.ToLower())
              {
                case "+":
                  return EvaluatePlus(Eval(node.ChildList[0]));
                case "-":
                  return EvaluateMinus(Eval(node.ChildList[0]));
                case "++":
                  return EvaluateInc(Eval(node.ChildList[0]));
                case "--":
                  return EvaluateDec(Eval(node.ChildList[0]));
                case "~":
                case "!":
                case "not":
                  return EvaluateNot(Eval(node.ChildList[0]));
                default:
                  return null;
              }
            }
          }

          // A unary node without exactly one child leaves the switch here and ends up at the final
          // return null.
          break;
        #endregion

        #region Evaluate posfix increment
        case 170: //Post fix increment
          {
            if (node.ChildCount != 1)
              return null;

            return EvaluateInc(Eval(node.ChildList[0]));
          }
        #endregion
        #region Evaluate posfix decrement
        case 171: //Post fix decrement
          {
            if (node.ChildCount != 1)
              return null;

            return EvaluateDec(Eval(node.ChildList[0]));
          }
        #endregion

        // A value node is only evaluated when its parent has the type code 213; a value reached
        // through any other parent yields null.
        case 14: //Value
          {
            if (node.Parent == null || node.Parent.NodeType != 213 /*Primary Expression */)
              return null;

            return EvaluatePrimaryExpression(node.Name);
          }
      }

      return null;
    }

    #region IExpressionEvaluator Members

    /// <summary>
    /// Returns false and a null obj when the text fits none of the forms. A quoted string is
    /// returned without its surrounding quotes, so "\"abc\"" yields abc. Thanks to AllowThousands,
    /// "1,000.5" is read as the double 1000.5.
    /// </summary>
    public virtual bool IsLiteral(string value, out object obj)
    {
      obj = null;

      bool b;
      // Order matters: bool first, then int, then double, then a quoted string. So "10" becomes
      // int 10 and "10.5" becomes double 10.5. Boolean.TryParse ignores case, and a double is read
      // with the invariant culture, so "10.5" is 10.5 whatever the current culture.
      if (Boolean.TryParse(value, out b))
      {
        obj = b;
        return true;
      }

      int i;
      if (Int32.TryParse(value, out i))
      {
        obj = i;
        return true;
      }

      double d;
      if (Double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d))
      {
        obj = d;
        return true;
      }

      if (value.StartsWith("\"") && value.EndsWith("\""))
      {
        obj = value.Substring(1, value.Length - 2);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Literals take precedence over defines: a define named "true" or "10" can never be reached
    /// through this path.
    /// </summary>
    public virtual object EvaluateExpression(string value)
    {
      object retVal = EvaluatePrimaryExpression(value);

      if (retVal == null)
        retVal = EvaluateDefine(value);

      return retVal;
    }

    /// <summary>
    /// Null, numeric and string results all collapse to false, so callers cannot tell an
    /// unsupported expression from a false condition.
    /// </summary>
    public virtual bool EvaluateExpression(ISyntaxNode node)
    {
      object retVal = Eval(node);

      if (!IsBool(retVal))
        return false;

      return (bool)retVal;
    }

    public virtual void Clear()
    {
      defines.Clear();
      undefinedSections.Clear();
    }
    /// <summary>
    /// Scans from the end and stops at the first match, removing only one entry. AddDefine is the
    /// only method here that adds to the list, and it removes any existing entry first, so each
    /// name appears at most once.
    /// </summary>
    public virtual void RemoveDefine(string name)
    {
      for (int i = defines.Count - 1; i >= 0; i--)
        if (defines[i].Name == name)
        {
          defines.RemoveAt(i);
          break;
        }
    }

    /// <summary>
    /// Removing first means a later definition replaces an earlier one with the same name instead
    /// of being hidden behind it by the first-match lookup in EvaluateDefine.
    /// </summary>
    public virtual void AddDefine(ISyntaxNode node)
    {
      RemoveDefine(node.Name);
      defines.Add(node);
    }

    /// <summary>
    /// Stores the region as a rectangle whose size is the difference of the points, e.g. start
    /// (2,5) and end (10,8) give width 8 and height 3; the points are not checked, so an end before
    /// the start gives a negative size.
    /// </summary>
    public void AddUndefinedSection(Point start, Point end)
    {
      undefinedSections.Add(
        new Rectangle(
          start.X, start.Y,
          end.X - start.X, end.Y - start.Y)
        );
    }

    /// <summary>
    /// Returns null, not an empty array, when no regions have been recorded; otherwise returns a
    /// fresh copy, so changes to the array do not touch the stored list.
    /// </summary>
    public Rectangle[] UndefinedSections
    {
      get
      {
        if (undefinedSections.Count == 0)
          return null;

        Rectangle[] rectangles = new Rectangle[undefinedSections.Count];
        undefinedSections.CopyTo(rectangles, 0);
        return rectangles;
      }
    }
    /// <summary>
    /// Both lists are emptied together by Clear; defines is filled only through AddDefine and read
    /// by EvaluateDefine.
    /// </summary>
    private ISyntaxNodes defines = new SyntaxNodes();
    private IList<Rectangle> undefinedSections = new List<Rectangle>();
    #endregion
  }
}
