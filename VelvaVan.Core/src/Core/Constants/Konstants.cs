namespace VelvaVan.Core.Constants
{
    /// <summary>
    /// Row and column indices (and spans) of the grids that templates build in code.
    /// </summary>
    public static class Konstants
    {
        public const int cnGRID_ROW_0 = 0;
        public const int cnGRID_ROW_1 = 1;
        public const int cnGRID_ROW_2 = 2;
        public const int cnGRID_ROW_3 = 3;

        public const int cnGRID_COLUMN_0 = 0;
        public const int cnGRID_COLUMN_1 = 1;
        public const int cnGRID_COLUMN_2 = 2;
    }
}
