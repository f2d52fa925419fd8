/*
 * Looks up a contract's underlying token by market segment and token in an OM database over ODBC.
 */
using System;
using System.Data.Odbc;

namespace LORVETRO.TradingBL
{
    /// <summary>
    /// Reads contracts from the OM database.
    /// </summary>
    public static class ExchangeManager
    {
        public static string GetUnderlyingTokenForNetNet(string connectionString, string token, string segmentId)
        {
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            {
                // ODBC placeholders are positional, so the segment must be added before the token.
                OdbcCommand command = new OdbcCommand("SELECT underlying_token FROM contracts WHERE market_segment_id = ? AND token = ?", connection);
                command.Parameters.AddWithValue("segment", segmentId);
                command.Parameters.AddWithValue("token", token);
                connection.Open();
                // With no matching row, the result is an empty string.
                return Convert.ToString(command.ExecuteScalar());
            }
        }
    }
}
