namespace ICSharpCode.NRefactory
{
	/// <summary>
	/// The kind of source comment the lexer recorded.
	/// </summary>
	public enum CommentType {
		Block,
		SingleLine,
		// Documentation comment block
		Documentation, 
	}
}
