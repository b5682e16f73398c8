/*
 * Doubles each single quote so a value fits inside a quoted SQL string literal; null passes
 * through as null.
 */
namespace ZALNODOR.src.infrastructure.db
{
    static class SqlText
    {
        /// <summary>
        /// SQLの文字列リテラルに埋め込む値のシングルクォートをエスケープする。
        /// </summary>
        public static string Escape(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
