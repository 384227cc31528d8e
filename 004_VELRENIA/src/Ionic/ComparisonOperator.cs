/*
 * Lists six comparison operators, each carrying its textual symbol, such as ">=", in a Description
 * attribute.
 */
using Ionic;
using System.ComponentModel;

namespace Ionic
{
    internal enum ComparisonOperator
    {
        [Description(">")] GreaterThan,
        [Description(">=")] GreaterThanOrEqualTo,
        [Description("<")] LesserThan,
        [Description("<=")] LesserThanOrEqualTo,
        [Description("=")] EqualTo,
        [Description("!=")] NotEqualTo,
    }
}
