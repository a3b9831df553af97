// caldeRa's ColumnTable is the sibling part's column store under another name.
global using ColumnTable = galneLorSocialSharesFree.DataTable;
