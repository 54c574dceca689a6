/*
 * Lists stock items as rows in a panel. The constructor loads every item, and typing in either
 * search box rebuilds the list from the items the database returns for the barcode or name text.
 * Each rebuild clears the panel, adds back the one shared header row, then adds one SingleItem
 * control per item, each given the shared Global. A null list from the database counts as nothing
 * found.
 */
using POS_SYSTEM.userControl;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace POS_SYSTEM
{
    /// <summary>
    /// Interaction logic for StockPage.xaml
    /// </summary>
    public partial class StockPage : Page
    {
        Global globalClass;
        Database databaseObject = new Database();
        /// <summary>
        /// One header row instance is reused across rebuilds, so it must be added back after every
        /// Clear.
        /// </summary>
        SingleItemRow1 singleItemRow1 = new SingleItemRow1();
        public StockPage(Global global)
        {
            InitializeComponent();
            globalClass = global;

            searchByBarcode.Focus();

            stockPanel.Children.Clear();
            stockPanel.Children.Add(singleItemRow1);

            List<Item> items = databaseObject.selectAllItems();
            if (items != null)
            {
                foreach (Item item in items)
                {
                    userControl.SingleItem singleItem = new userControl.SingleItem(globalClass, item.Id, item.Barcode, item.Name, item.Price, item.Quantity);
                    stockPanel.Children.Add(singleItem);
                }
            }
            else
            {
                // Only a null list shows this warning. An empty but non-null list shows just the
                // header row.
                MessageBox.Show("Your stock is empty. Go to add stock page and add items", "Information", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Runs on every key release, so the query and the full panel rebuild repeat for each
        /// keystroke. When the query returns items, the not-found label is hidden again.
        /// </summary>
        private void searchByBarcode_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            stockPanel.Children.Clear();

            List<Item> items = databaseObject.selectBarcodeStartsWithItems(searchByBarcode.Text);
            if (items != null)
            {
                stockPanel.Children.Add(singleItemRow1);

                notFoundLabel.Visibility = Visibility.Collapsed;

                foreach (Item item in items)
                {
                    userControl.SingleItem singleItem = new userControl.SingleItem(globalClass, item.Id, item.Barcode, item.Name, item.Price, item.Quantity);
                    stockPanel.Children.Add(singleItem);
                }
            }
            else
            {
                stockPanel.Children.Add(singleItemRow1);
                notFoundLabel.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// This is the same rebuild as the barcode search, but it queries by the name box. The
        /// header row is added even when nothing matches, so it stays above the not-found label.
        /// </summary>
        private void SearchByName_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            stockPanel.Children.Clear();

            List<Item> items = databaseObject.selectStartsWithItems(SearchByName.Text);
            if (items != null)
            {
                stockPanel.Children.Add(singleItemRow1);

                notFoundLabel.Visibility = Visibility.Collapsed;

                foreach (Item item in items)
                {
                    userControl.SingleItem singleItem = new userControl.SingleItem(globalClass, item.Id, item.Barcode, item.Name, item.Price, item.Quantity);
                    stockPanel.Children.Add(singleItem);
                }
            }
            else
            {
                stockPanel.Children.Add(singleItemRow1);
                notFoundLabel.Visibility = Visibility.Visible;
            }
        }
    }
}
