/*
 * Stores accounts, stock, paid orders, yearly sales totals and shop settings in one SQLite file,
 * and every public member goes through three helpers. Execute runs statements, Scalar reads a
 * single value, and Query maps rows through a Read* function; each helper opens its own connection
 * and binds arguments by position. Because Query gives null instead of an empty list, single-row
 * lookups use ?[0], and the report writers treat null as having nothing to write. The sales row
 * for a year must exist, through addYear, before updateSales can add to it. After that, recording
 * an order and adding its amount to the sales are two separate calls.
 */
using Microsoft.Data.Sqlite;
using POS_SYSTEM.models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace POS_SYSTEM
{
    /// <summary>
    /// The data layer every page creates. All data lives in one SQLite file, pos.db, in the
    /// program's own folder, and the reports are written beside it. Its first use creates the
    /// tables and seeds the admin account (admin / admin) and the shop settings. A member that
    /// returns a list returns null when nothing matches.
    /// </summary>
    class Database
    {
        /// <summary>
        /// Shared by connectionString and WriteReport, so the database and both CSV reports always
        /// end up in one folder.
        /// </summary>
        private static readonly string folder = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The names updateSales accepts, spelled exactly as the sales table's month columns; the
        /// check is case-sensitive, so "Sep" is rejected.
        /// </summary>
        private static readonly string[] months = { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" };
        /// <summary>
        /// Each helper builds a new connection from this string, and by default
        /// Microsoft.Data.Sqlite creates the file on first open if it is missing.
        /// </summary>
        private readonly string connectionString = "Data Source=" + Path.Combine(folder, "pos.db");

        /// <summary>
        /// Runs on every construction, and every page makes its own instance; the IF NOT EXISTS and
        /// OR IGNORE clauses make repeated runs leave existing data alone.
        /// </summary>
        public Database()
        {
            // The month and total columns of sales default to 0, so addYear only has to insert the
            // year. AUTOINCREMENT on orders makes the first invoice of a new file number 1.
            Execute(@"CREATE TABLE IF NOT EXISTS users (id INTEGER PRIMARY KEY AUTOINCREMENT, first_name TEXT, last_name TEXT, username TEXT, email TEXT, contact TEXT, password TEXT, type TEXT);
                CREATE TABLE IF NOT EXISTS items (id INTEGER PRIMARY KEY AUTOINCREMENT, barcode TEXT, name TEXT, price REAL, quantity INTEGER, description TEXT);
                CREATE TABLE IF NOT EXISTS orders (invoice INTEGER PRIMARY KEY AUTOINCREMENT, invoice_date TEXT, total_bill REAL, pay REAL, change REAL, cashier TEXT);
                CREATE TABLE IF NOT EXISTS sales (year TEXT PRIMARY KEY, jan REAL DEFAULT 0, feb REAL DEFAULT 0, mar REAL DEFAULT 0, apr REAL DEFAULT 0, may REAL DEFAULT 0, jun REAL DEFAULT 0,
                    jul REAL DEFAULT 0, aug REAL DEFAULT 0, sep REAL DEFAULT 0, oct REAL DEFAULT 0, nov REAL DEFAULT 0, dec REAL DEFAULT 0, total REAL DEFAULT 0);
                CREATE TABLE IF NOT EXISTS pos_settings (id INTEGER PRIMARY KEY, name TEXT, currency TEXT);");
            // The explicit id 1 collides on later runs, so OR IGNORE skips the insert and a
            // changed admin login or shop name is not reset. The arguments @0 to @6 fill the user
            // columns in table order, so the type is "admin"; @7 and @8 fill the settings name and
            // currency.
            Execute(@"INSERT OR IGNORE INTO users VALUES (1, @0, @1, @2, @3, @4, @5, @6);
                INSERT OR IGNORE INTO pos_settings VALUES (1, @7, @8);",
                "Admin", "", "admin", "", "", "admin", "admin", "POS System", "$");
        }

        //----------------Users and accounts-------------------------------------

        public User verifyUser(string username, string password)
        {
            // Returns the first matching row, or null through ?[0] when none matches.
            return Query(ReadUser, "SELECT * FROM users WHERE username = @0 AND password = @1", username, password)?[0];
        }

        public bool verifyPassword(int id, string password)
        {
            // Only whether any row came back matters; the User objects read are thrown away.
            return Query(ReadUser, "SELECT * FROM users WHERE id = @0 AND password = @1", id, password) != null;
        }

        public void updateAccountUsername(int id, string username)
        {
            Execute("UPDATE users SET username = @1 WHERE id = @0", id, username);
        }

        public void updateAccountSettings(int id, string username, string password)
        {
            // Changes the username and password together for the one id.
            Execute("UPDATE users SET username = @1, password = @2 WHERE id = @0", id, username, password);
        }

        public void createStaff(string firstName, string lastName, string username, string email, string contact, string password, string type)
        {
            // The id comes from AUTOINCREMENT; the arguments follow the column list, not the users
            // table order.
            Execute("INSERT INTO users (first_name, last_name, username, email, contact, password, type) VALUES (@0, @1, @2, @3, @4, @5, @6)",
                firstName, lastName, username, email, contact, password, type);
        }

        /// <summary>
        /// Staff members and supervisors, without the admin.
        /// </summary>
        public List<User> selectAllStaff()
        {
            // An empty prefix makes the pattern '%', which matches every non-null first name.
            return selectStartsWithStaff("");
        }

        public List<User> selectOnlyStaff()
        {
            return selectStartsWithStaffOnly("");
        }

        public List<User> selectStartsWithStaff(string name)
        {
            // SQLite's LIKE ignores case for ASCII letters, so "b" finds "Ben". A % or _ typed
            // into name also acts as a wildcard. The admin's type is neither value, so the admin
            // never appears here.
            return Query(ReadUser, "SELECT * FROM users WHERE (type = @0 OR type = @1) AND first_name LIKE @2 || '%'", "staff", "supervisor", name);
        }

        public List<User> selectStartsWithStaffOnly(string name)
        {
            return Query(ReadUser, "SELECT * FROM users WHERE type = @0 AND first_name LIKE @1 || '%'", "staff", name);
        }

        public void updateStaff(string id, string firstName, string lastName, string username, string email, string contact, string password)
        {
            // The id arrives as text, but the integer affinity of the id column makes SQLite
            // compare it as a number, so "5" matches row 5. The type column is left as it was.
            Execute("UPDATE users SET first_name = @1, last_name = @2, username = @3, email = @4, contact = @5, password = @6 WHERE id = @0",
                id, firstName, lastName, username, email, contact, password);
        }

        //----------------Stock-------------------------------------

        public Item selectItem(string barcode)
        {
            // Null for an unknown barcode; if a barcode is stored twice, the first row read wins.
            return Query(ReadItem, "SELECT * FROM items WHERE barcode = @0", barcode)?[0];
        }

        public List<Item> selectAllItems()
        {
            return Query(ReadItem, "SELECT * FROM items");
        }

        public List<Item> selectBarcodeStartsWithItems(string barcode)
        {
            // Matches only at the start, so "400" finds 4001 and 4002 but "001" finds neither.
            return Query(ReadItem, "SELECT * FROM items WHERE barcode LIKE @0 || '%'", barcode);
        }

        public List<Item> selectStartsWithItems(string name)
        {
            return Query(ReadItem, "SELECT * FROM items WHERE name LIKE @0 || '%'", name);
        }

        /// <summary>
        /// Takes the fields as typed on AddStockPage; price and quantity are stored as numbers.
        /// </summary>
        public void addItem(string barcode, string name, string description, string price, string quantity)
        {
            // float.Parse and int.Parse use the current culture and throw FormatException on bad
            // text before any SQL runs. The arguments are reordered here to fit the column list.
            Execute("INSERT INTO items (barcode, name, price, quantity, description) VALUES (@0, @1, @2, @3, @4)",
                barcode, name, float.Parse(price), int.Parse(quantity), description);
        }

        public void updateItem(string barcode, string name, string description, string price, string quantity)
        {
            // Changes every row with this barcode; an unknown barcode changes nothing and raises
            // no error.
            Execute("UPDATE items SET name = @1, price = @2, quantity = @3, description = @4 WHERE barcode = @0",
                barcode, name, float.Parse(price), int.Parse(quantity), description);
        }

        public void decreaseQuantity(string barcode, int quantity)
        {
            // Flips the sign and reuses increaseQuantity, so a stock of 3 decreased by 1 becomes 3
            // + (-1) = 2.
            increaseQuantity(barcode, -quantity);
        }

        public void increaseQuantity(string barcode, int quantity)
        {
            // The addition happens inside the UPDATE, so the stock is read and written in one
            // statement.
            Execute("UPDATE items SET quantity = quantity + @1 WHERE barcode = @0", barcode, quantity);
        }

        public int getQuantity(string barcode)
        {
            // ExecuteScalar gives null when no row matches, and Convert.ToInt32(null) is 0, so an
            // unknown barcode reads as zero stock.
            return Convert.ToInt32(Scalar("SELECT quantity FROM items WHERE barcode = @0", barcode));
        }

        public bool verifyItem(string barcode)
        {
            return selectItem(barcode) != null;
        }

        /// <summary>
        /// Puts the refunded quantity, as typed on RefundPage, back into stock.
        /// </summary>
        public void refundItem(string barcode, string quantity)
        {
            // CAST turns the typed text into an integer inside SQLite: "2" adds 2, so 5 becomes 7.
            // Text that is not a number casts to 0 and adds nothing.
            Execute("UPDATE items SET quantity = quantity + CAST(@1 AS INTEGER) WHERE barcode = @0", barcode, quantity);
        }

        //----------------Orders and sales-------------------------------------

        /// <summary>
        /// Saves a paid order dated today and returns its invoice number. The date is today's short
        /// date in the current culture, the text HistoryPage's DatePicker shows.
        /// </summary>
        public int addPreviousOrder(float totalBill, float pay, float change, string cashier)
        {
            // RETURNING lets ExecuteScalar hand back the new invoice in the same statement. The
            // date is stored as culture-formatted text, so getOrderByDate must be given text in
            // that same format.
            return Convert.ToInt32(Scalar("INSERT INTO orders (invoice_date, total_bill, pay, change, cashier) VALUES (@0, @1, @2, @3, @4) RETURNING invoice",
                DateTime.Today.ToShortDateString(), totalBill, pay, change, cashier));
        }

        public List<Order> getPreviousOrders()
        {
            return Query(ReadOrder, "SELECT * FROM orders");
        }

        public List<Order> orderStartsWith(string invoice)
        {
            // Casting the invoice to text lets it be matched by prefix, so "1" finds 1, 10, 11 and
            // so on.
            return Query(ReadOrder, "SELECT * FROM orders WHERE CAST(invoice AS TEXT) LIKE @0 || '%'", invoice);
        }

        public List<Order> getOrderByDate(string date)
        {
            // An exact text comparison, so a date formatted any other way, or a day with no
            // orders, returns null.
            return Query(ReadOrder, "SELECT * FROM orders WHERE invoice_date = @0", date);
        }

        /// <summary>
        /// The current year's sales row, or null when there is none yet.
        /// </summary>
        public Sales GetSales()
        {
            // The four-digit year string is the same key that addYear and updateSales use.
            return GetSalesByYear(DateTime.Today.ToString("yyyy"));
        }

        public Sales GetSalesByYear(string year)
        {
            return Query(ReadSales, "SELECT * FROM sales WHERE year = @0", year)?[0];
        }

        public void addYear()
        {
            // A second call in the same year breaks the primary key on year and throws.
            Execute("INSERT INTO sales (year) VALUES (@0)", DateTime.Today.ToString("yyyy"));
        }

        /// <summary>
        /// Adds the amount to one month (jan … dec) and to the total of the current year.
        /// </summary>
        public void updateSales(string month, float amount)
        {
            // The month names a column, so only the twelve month names may reach the SQL text.
            if (!months.Contains(month))
            {
                throw new ArgumentException("Unknown month: " + month);
            }
            // One amount is added to both the month and the total. With 12.5 and 2 added to sep
            // and 1 to jan, sep becomes 14.5 and total 15.5. If the year has no row yet, the
            // UPDATE matches nothing and the amount is lost.
            Execute("UPDATE sales SET " + month + " = " + month + " + @1, total = total + @1 WHERE year = @0", DateTime.Today.ToString("yyyy"), amount);
        }

        //----------------Reports and shop settings-------------------------------------

        /// <summary>
        /// Writes StockReport.csv beside the database; false when there are no items.
        /// </summary>
        public bool GetStockReport()
        {
            List<Item> items = selectAllItems();
            // Query returns null for an empty table; the method returns here, and no file is
            // created or replaced.
            if (items == null)
            {
                return false;
            }
            // The field order of each row has to follow the header order.
            WriteReport("StockReport.csv", "Barcode,Name,Price,Quantity,Description",
                items.Select(item => new object[] { item.Barcode, item.Name, item.Price, item.Quantity, item.Description }));
            return true;
        }

        /// <summary>
        /// Writes SalesReport.csv beside the database; false when there are no orders.
        /// </summary>
        public bool GetSalesReport()
        {
            List<Order> orders = getPreviousOrders();
            // Same rule as the stock report: with no orders, no file is written.
            if (orders == null)
            {
                return false;
            }
            WriteReport("SalesReport.csv", "Invoice,Date,Total Bill,Pay,Change,Cashier",
                orders.Select(order => new object[] { order.InvoiceNumber, order.InvoiceDate, order.TotalBill, order.Pay, order.Change, order.Cashier }));
            return true;
        }

        public void updatePOS_Settings(string name, string currency)
        {
            // There is no WHERE clause, so every settings row is updated; the constructor only
            // ever seeds row 1.
            Execute("UPDATE pos_settings SET name = @0, currency = @1", name, currency);
        }

        /// <summary>
        /// The stored shop name and currency, in that order.
        /// </summary>
        public string[] getPOS_Settings()
        {
            // Indexes 0 and 1 follow the two selected columns, and [0] takes the first settings
            // row.
            return Query(reader => new[] { reader.GetString(0), reader.GetString(1) }, "SELECT name, currency FROM pos_settings")[0];
        }

        //----------------Helpers-------------------------------------

        private static void WriteReport(string fileName, string header, IEnumerable<object[]> rows)
        {
            // Every field is quoted, so commas and quotes in names stay inside their field.
            IEnumerable<string> lines = rows.Select(row => string.Join(",", row.Select(field =>
                "\"" + Convert.ToString(field, CultureInfo.InvariantCulture).Replace("\"", "\"\"") + "\"")));
            // The header is written unquoted above the quoted rows, and WriteAllLines replaces any
            // earlier report. InvariantCulture writes 1.5 as "1.5" whatever the current culture,
            // and say "fresh" becomes "say ""fresh""".
            File.WriteAllLines(Path.Combine(folder, fileName), new[] { header }.Concat(lines));
        }

        private static User ReadUser(SqliteDataReader reader)
        {
            // Reads by position, so the indexes must follow the users column order from CREATE
            // TABLE, with SELECT * returning the columns in that order.
            return new User
            {
                Id = reader.GetInt32(0), FirstName = reader.GetString(1), LastName = reader.GetString(2), Username = reader.GetString(3),
                Email = reader.GetString(4), Contact = reader.GetString(5), Password = reader.GetString(6), Type = reader.GetString(7)
            };
        }

        private static Item ReadItem(SqliteDataReader reader)
        {
            // Positions follow the items table, where price comes before quantity and description,
            // unlike the argument order of addItem.
            return new Item
            {
                Id = reader.GetInt32(0), Barcode = reader.GetString(1), Name = reader.GetString(2),
                Price = reader.GetFloat(3), Quantity = reader.GetInt32(4), Description = reader.GetString(5)
            };
        }

        private static Order ReadOrder(SqliteDataReader reader)
        {
            return new Order
            {
                InvoiceNumber = reader.GetInt32(0), InvoiceDate = reader.GetString(1), TotalBill = reader.GetFloat(2),
                Pay = reader.GetFloat(3), Change = reader.GetFloat(4), Cashier = reader.GetString(5)
            };
        }

        private static Sales ReadSales(SqliteDataReader reader)
        {
            // Positions 1 to 12 are jan to dec and 13 is total, matching the sales table.
            return new Sales
            {
                Year = reader.GetString(0), Jan = reader.GetFloat(1), Feb = reader.GetFloat(2), Mar = reader.GetFloat(3), Apr = reader.GetFloat(4),
                May = reader.GetFloat(5), Jun = reader.GetFloat(6), Jul = reader.GetFloat(7), Aug = reader.GetFloat(8), Sep = reader.GetFloat(9),
                Oct = reader.GetFloat(10), Nov = reader.GetFloat(11), Dec = reader.GetFloat(12), Total = reader.GetFloat(13)
            };
        }

        /// <summary>
        /// A command on an open connection, with values bound in order as @0, @1, ...
        /// </summary>
        private SqliteCommand Command(SqliteConnection connection, string sql, object[] values)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                // Binds each value as @0, @1 and so on by position, so the arguments at every call
                // site must be in the order their placeholders are numbered.
                command.Parameters.AddWithValue("@" + i, values[i]);
            }
            return command;
        }

        private void Execute(string sql, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        private object Scalar(string sql, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                // The scalar is read before the using block disposes the connection.
                return Command(connection, sql, values).ExecuteScalar();
            }
        }

        /// <summary>
        /// The rows read into a list, or null when there are none.
        /// </summary>
        private List<T> Query<T>(Func<SqliteDataReader, T> read, string sql, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                using (SqliteDataReader reader = Command(connection, sql, values).ExecuteReader())
                {
                    List<T> rows = new List<T>();
                    while (reader.Read())
                    {
                        rows.Add(read(reader));
                    }
                    // The reader and connection close on return, and an empty result is reported
                    // as null rather than an empty list.
                    return rows.Count > 0 ? rows : null;
                }
            }
        }
    }
}
