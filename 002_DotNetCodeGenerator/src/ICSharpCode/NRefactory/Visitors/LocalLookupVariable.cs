/*
 * Records one local variable for lookup: its declared type, the start and end locations it spans,
 * and whether it is const.
 */
using ICSharpCode.NRefactory.Ast;
using ICSharpCode.NRefactory.Parser.CSharp;
using ICSharpCode.NRefactory.Parser.VB;
using ICSharpCode.NRefactory.Parser;
using ICSharpCode.NRefactory.Visitors;

namespace ICSharpCode.NRefactory.Visitors
{
    public class LocalLookupVariable
    {
        TypeReference typeRef;
        Location startPos;
        Location endPos;
        bool isConst;
        
        public TypeReference TypeRef
        {
            get
            {
                return typeRef;
            }
        }
        
        public Location StartPos
        {
            get
            {
                return startPos;
            }
        }
        
        public Location EndPos
        {
            get
            {
                return endPos;
            }
        }
        
        public bool IsConst {
            get {
                return isConst;
            }
        }

        /// <summary>
        /// Stores the four values as given; they can only be read afterwards, because no property
        /// has a setter.
        /// </summary>
        public LocalLookupVariable(TypeReference typeRef, Location startPos, Location endPos, bool isConst)
        {
            this.typeRef   = typeRef;
            this.startPos  = startPos;
            this.endPos    = endPos;
            this.isConst   = isConst;
        }
    }
}
