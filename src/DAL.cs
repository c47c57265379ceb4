using System;
using System.Collections;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace MelvoLin
{
    /// <summary>
    /// Runs the service log's stored procedures on the "ServiceLog" connection string, one
    /// parameter per Hashtable entry with the key as its name. Errors are left to the caller.
    /// </summary>
    public class DAL
    {
        /// <summary>
        /// Runs the procedure and returns the scalar it selects, such as a new row's Id.
        /// </summary>
        public int execute_sprc_with_return(string procedure, Hashtable parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["ServiceLog"].ConnectionString))
            {
                return Convert.ToInt32(Command(connection, procedure, parameters).ExecuteScalar());
            }
        }

        public void execute_sprc(string procedure, Hashtable parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["ServiceLog"].ConnectionString))
            {
                Command(connection, procedure, parameters).ExecuteNonQuery();
            }
        }

        private static MySqlCommand Command(MySqlConnection connection, string procedure, Hashtable parameters)
        {
            connection.Open();
            MySqlCommand command = new MySqlCommand(procedure, connection);
            command.CommandType = CommandType.StoredProcedure;
            foreach (DictionaryEntry parameter in parameters)
            {
                command.Parameters.AddWithValue((string)parameter.Key, parameter.Value);
            }
            return command;
        }
    }
}
