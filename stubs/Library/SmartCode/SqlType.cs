// Stand-in for SmartCode.Model.SqlType (outside library, not to be had): the families of
// database types that the Studio's drivers map each column to.
namespace SmartCode.Model
{
    public enum SqlType
    {
        Unknown,
        Boolean,
        Integer,
        Decimal,
        Float,
        String,
        DateTime,
        Binary,
        Guid
    }
}
