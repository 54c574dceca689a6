/*
 * Runs Database against the real SQLite file in the test output folder, with one page workflow per
 * test. The workflows are login, cart stock movement, payment with monthly sales, order history,
 * stock entry and search, refunds, CSV reports, account and shop settings, and staff management.
 * The assertions check returned values and also Database's null-for-no-rows convention.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace POS_SYSTEM.Tests
{
    /// <summary>
    /// Each test starts on a new database file, called as the pages call it. The tests share one
    /// class, so they run one at a time on that file.
    /// </summary>
    public class DatabaseTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so every test gets this field from a
        /// freshly built file.
        /// </summary>
        private readonly Database database;

        public DatabaseTests()
        {
            // Pooled connections can keep pos.db open, which would stop the file from being
            // deleted, so the pools are cleared first.
            SqliteConnection.ClearAllPools();
            foreach (string file in new[] { "pos.db", "StockReport.csv", "SalesReport.csv" })
            {
                // File.Delete does not throw when the file is missing, so the first run works too.
                File.Delete(Path.Combine(AppContext.BaseDirectory, file));
            }
            // Recreates the tables and seeds the admin account and shop settings on the empty
            // file.
            database = new Database();
        }

        /// <summary>
        /// Built from the current culture's short date pattern, the same text ToShortDateString
        /// produces and addPreviousOrder stores.
        /// </summary>
        private static string Today => DateTime.Today.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);

        [Fact]
        public void LogIn_FindsTheSeededAdminOnlyWithItsPassword()
        {
            User admin = database.verifyUser("admin", "admin");

            // The seeded admin row has type "admin"; a wrong password or an unknown username both
            // give null.
            Assert.Equal("admin", admin.Type);
            Assert.Null(database.verifyUser("admin", "wrong"));
            Assert.Null(database.verifyUser("nobody", "admin"));
        }

        [Fact]
        public void Sell_StockMovesWithTheCart()
        {
            // Starts with 3 in stock; two decreases leave 1, and two increases bring it back to 3.
            database.addItem("111", "Milk", "", "2.5", "3");

            database.decreaseQuantity("111", 1);   // scanned into the cart
            database.decreaseQuantity("111", 1);   // +
            Assert.Equal(1, database.getQuantity("111"));
            database.increaseQuantity("111", 1);   // -
            database.increaseQuantity("111", 1);   // line deleted with its quantity of 1
            Assert.Equal(3, database.selectItem("111").Quantity);
        }

        [Fact]
        public void Pay_SavesTheOrderAndAddsToItsMonthAndTheTotal()
        {
            Assert.Null(database.GetSales());
            database.addYear();

            // Invoices count up from 1 on a new file because of AUTOINCREMENT.
            Assert.Equal(1, database.addPreviousOrder(12.5f, 20f, 7.5f, "admin"));
            Assert.Equal(2, database.addPreviousOrder(2f, 2f, 0f, "admin"));
            database.updateSales("sep", 12.5f);
            database.updateSales("sep", 2f);
            database.updateSales("jan", 1f);

            var sales = database.GetSales();
            // 12.5 + 2 gives 14.5 in sep, and adding 1 for jan makes the total 15.5; these values
            // are exact in binary, so exact float equality holds.
            Assert.Equal(14.5f, sales.Sep);
            Assert.Equal(1f, sales.Jan);
            Assert.Equal(15.5f, sales.Total);
            // "seb" is not one of the month names, so the check throws before any SQL is built.
            Assert.Throws<ArgumentException>(() => database.updateSales("seb", 1f));
        }

        [Fact]
        public void History_ListsOrdersAllByInvoiceAndByTheDatePickersDate()
        {
            Assert.Null(database.getPreviousOrders());
            database.addPreviousOrder(12.5f, 20f, 7.5f, "admin");
            database.addPreviousOrder(3f, 3f, 0f, "anna");

            var orders = database.getPreviousOrders();
            Assert.Equal(2, orders.Count);
            Assert.Equal(7.5f, orders[0].Change);
            Assert.Equal("anna", orders[1].Cashier);
            // Among invoices 1 and 2, only 2 starts with "2".
            Assert.Equal(2, Assert.Single(database.orderStartsWith("2")).InvoiceNumber);
            Assert.Null(database.orderStartsWith("3"));
            Assert.Equal(2, database.getOrderByDate(Today).Count);
            // Both orders were stored under today's date, so yesterday's date matches none of
            // them.
            Assert.Null(database.getOrderByDate(DateTime.Today.AddDays(-1).ToShortDateString()));
        }

        [Fact]
        public void StockEntry_AddsAnItemAndUpdatesItByBarcode()
        {
            database.addItem("4001", "Bread", "white", "1.25", "10");
            database.updateItem("4001", "Brown bread", "", "1.5", "8");

            Item item = database.selectItem("4001");
            Assert.Equal("Brown bread", item.Name);
            Assert.Equal(1.5f, item.Price);
            Assert.Equal(8, item.Quantity);
            // updateItem overwrote the description with an empty string.
            Assert.Equal("", item.Description);
            Assert.Null(database.selectItem("9999"));
        }

        [Fact]
        public void StockList_ShowsAllItemsAndSearchesByBarcodeAndNameStart()
        {
            Assert.Null(database.selectAllItems());
            database.addItem("4001", "Bread", "", "1", "1");
            database.addItem("4002", "Butter", "", "2", "1");
            database.addItem("5001", "Milk", "", "3", "1");

            Assert.Equal(3, database.selectAllItems().Count);
            Assert.Equal(2, database.selectBarcodeStartsWithItems("400").Count);
            // "001" occurs only in the middle of a barcode, and prefix matching does not find it.
            Assert.Null(database.selectBarcodeStartsWithItems("001"));
            // The search ignores case, so "bu" finds Butter but not Bread.
            Assert.Equal("Butter", Assert.Single(database.selectStartsWithItems("bu")).Name);
            Assert.Null(database.selectStartsWithItems("ilk"));
        }

        [Fact]
        public void Refund_PutsTheTypedQuantityBackIntoStock()
        {
            database.addItem("4001", "Bread", "", "1", "5");

            Assert.False(database.verifyItem("0000"));
            Assert.True(database.verifyItem("4001"));
            // The typed "2" is cast to an integer inside SQL, so stock goes from 5 to 7.
            database.refundItem("4001", "2");
            Assert.Equal(7, database.getQuantity("4001"));
        }

        [Fact]
        public void Reports_WriteTheRowsOnlyWhenThereAreAny()
        {
            string stockFile = Path.Combine(AppContext.BaseDirectory, "StockReport.csv");
            string salesFile = Path.Combine(AppContext.BaseDirectory, "SalesReport.csv");
            Assert.False(database.GetStockReport());
            Assert.False(database.GetSalesReport());
            // The constructor deleted both files, so their absence shows that the empty case wrote
            // nothing.
            Assert.False(File.Exists(stockFile) || File.Exists(salesFile));

            // The comma in the name and the quotes in the description test the CSV quoting.
            database.addItem("4001", "Milk, 1 l", "say \"fresh\"", "1.5", "5");
            database.addPreviousOrder(1.5f, 2f, 0.5f, "admin");
            Assert.True(database.GetStockReport());
            Assert.True(database.GetSalesReport());

            Assert.Equal(new[] { "Barcode,Name,Price,Quantity,Description", "\"4001\",\"Milk, 1 l\",\"1.5\",\"5\",\"say \"\"fresh\"\"\"" },
                File.ReadAllLines(stockFile));
            // Numbers are written with InvariantCulture, so pay 2 appears as "2" and change 0.5 as
            // "0.5".
            Assert.Equal(new[] { "Invoice,Date,Total Bill,Pay,Change,Cashier", "\"1\",\"" + Today + "\",\"1.5\",\"2\",\"0.5\",\"admin\"" },
                File.ReadAllLines(salesFile));
        }

        [Fact]
        public void AccountSettings_ChangeTheUsernameAloneOrWithThePassword()
        {
            // The seeded admin is row 1.
            Assert.True(database.verifyPassword(1, "admin"));
            Assert.False(database.verifyPassword(1, "wrong"));

            database.updateAccountUsername(1, "boss");
            Assert.NotNull(database.verifyUser("boss", "admin"));

            database.updateAccountSettings(1, "chief", "secret");
            Assert.NotNull(database.verifyUser("chief", "secret"));
            // After the change, the old password no longer logs in.
            Assert.Null(database.verifyUser("chief", "admin"));
        }

        [Fact]
        public void ShopSettings_AreSeededAndUpdated()
        {
            Assert.Equal(new[] { "POS System", "$" }, database.getPOS_Settings());

            database.updatePOS_Settings("Corner Shop", "Rs");
            // A second Database re-runs the seeding, but OR IGNORE keeps the updated settings.
            Assert.Equal(new[] { "Corner Shop", "Rs" }, new Database().getPOS_Settings());
        }

        [Fact]
        public void Staff_AreCreatedListedBySetSearchedAndUpdated()
        {
            // Only the seeded admin exists, and selectAllStaff leaves it out.
            Assert.Null(database.selectAllStaff());
            database.createStaff("Anna", "Lee", "anna", "anna@shop", "555", "pw1", "staff");
            database.createStaff("Ben", "Ode", "ben", "ben@shop", "556", "pw2", "supervisor");

            Assert.Equal(2, database.selectAllStaff().Count);
            User anna = Assert.Single(database.selectOnlyStaff());
            Assert.Equal("Ben", Assert.Single(database.selectStartsWithStaff("b")).FirstName);
            // Ben is a supervisor, so the staff-only search leaves him out.
            Assert.Null(database.selectStartsWithStaffOnly("b"));
            Assert.Equal("Anna", Assert.Single(database.selectStartsWithStaffOnly("an")).FirstName);

            // The id is passed as text, as the pages pass it.
            database.updateStaff(anna.Id.ToString(), "Anne", "Lee", "anne", "anne@shop", "557", "pw3");
            User updated = database.verifyUser("anne", "pw3");
            Assert.Equal("Anne", updated.FirstName);
            // updateStaff does not touch the type column, so it stays "staff".
            Assert.Equal("staff", updated.Type);
        }
    }
}
