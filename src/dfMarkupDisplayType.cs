/// <summary>
/// Display modes for markup elements, following the values of the CSS display property in
/// camelCase.
/// </summary>
public enum dfMarkupDisplayType
{
	inline,
	block,
	listItem,
	inlineBlock,
	table,
	inlineTable,
	tableRowGroup,
	tableHeaderGroup,
	tableFooterGroup,
	tableRow,
	tableColumnGroup,
	tableColumn,
	tableCell,
	tableCaption,
	none,
	inherit
}
