/*
 * Represents one using directive in the syntax tree as a list of Using entries, and hands itself
 * to a visitor through AcceptVisitor.
 */
using System.Collections.Generic;


namespace ICSharpCode.NRefactory.Ast
{
	public class UsingDeclaration : AbstractNode
	{
		List<Using> usings;
		
		public List<Using> Usings {
			get {
				return usings;
			}
			set {
				// A null list is replaced by an empty one, so Usings is never null once it is set.
				usings = value ?? new List<Using>();
			}
		}
		
		public UsingDeclaration(List<Using> usings)
		{
			// Assigning through the property rather than the field lets a null argument become an
			// empty list.
			this.Usings = usings;
		}
		
		public UsingDeclaration(string @namespace, TypeReference alias)
		{
			this.usings = new List<Using>(1);
			// The alias is null when this is reached from the single-argument constructor.
			this.usings.Add(new Using(@namespace, alias));
		}
		
		public UsingDeclaration(string @namespace): this(@namespace, null)
		{
		}
		
		public override object AcceptVisitor(IAstVisitor visitor, object data)
		{
			return visitor.VisitUsingDeclaration(this, data);
		}
		
		public override string ToString()
		{
			return string.Format("[UsingDeclaration Usings={0}]", GetCollectionString(Usings));
		}
	}

}
