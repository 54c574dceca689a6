/*
 * Shows sales as a twelve-month chart with a revenue total, and lists stock or orders when a
 * report type is chosen. The chart is filled from Database.GetSales on load and on reset, and from
 * GetSalesByYear when a year is entered. Choosing an entry in selectReport hides the chart and
 * fills reportsPanel with rows. The generate button asks Database to produce the chosen report and
 * says whether it did. Totals are shown with the Global currency symbol in front.
 */
namespace POS_SYSTEM
{
    using POS_SYSTEM.models;
    using POS_SYSTEM.userControl;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class ReportsPage : Page
    {
        private Global globalClass;
        Database databaseObject = new Database();
        public ReportsPage(Global global)
        {
            InitializeComponent();
            globalClass = global;
            // The chart starts on the current year's monthly sales, each month cut to a whole
            // number.
            var results = databaseObject.GetSales();
            // Each pair is a month label and its value, and the order of the array sets the month
            // order on the chart.
            innerChart.ItemsSource = new KeyValuePair<string, int>[]
            {
                new KeyValuePair<string,int>("Jan",(int)results.Jan) ,
                new KeyValuePair<string,int>("Feb",(int)results.Feb) ,
                new KeyValuePair<string,int>("Mar",(int)results.Mar) ,
                new KeyValuePair<string,int>("Apr",(int)results.Apr) ,
                new KeyValuePair<string,int>("May",(int)results.May) ,
                new KeyValuePair<string,int>("Jun",(int)results.Jun) ,
                new KeyValuePair<string,int>("Jul",(int)results.Jul) ,
                new KeyValuePair<string,int>("Aug",(int)results.Aug ),
                new KeyValuePair<string,int>("Sep",(int)results.Sep ),
                new KeyValuePair<string,int>("Oct",(int)results.Oct ),
                new KeyValuePair<string,int>("Nov",(int)results.Nov ),
                new KeyValuePair<string,int>("Dec",(int)results.Dec ),

            };
            innerChart.Title = "Year " + DateTime.Today.ToString("yyyy");
            // Total is not cast, so it is shown through its own ToString. With PosCurrency "$" and
            // a total of 1500, the text is "$ 1500".
            totalRevenue.Text = globalClass.PosCurrency + " " + results.Total.ToString();
        }
        private void resetButton_Click(object sender, RoutedEventArgs e)
        {
            selectReport.Text = "";
            // The chart is shown again after the selection is cleared. If that clearing raises
            // selectReport_SelectionChanged, which collapses the chart, the chart still ends up
            // visible.
            chartDiv.Visibility = Visibility.Visible;
            // Fresh GetSales data is fetched here rather than reusing the constructor's, so sales
            // added since the page opened are included.
            var results = databaseObject.GetSales();
            innerChart.ItemsSource = new KeyValuePair<string, int>[]
            {
                new KeyValuePair<string,int>("Jan",(int)results.Jan) ,
                new KeyValuePair<string,int>("Feb",(int)results.Feb) ,
                new KeyValuePair<string,int>("Mar",(int)results.Mar) ,
                new KeyValuePair<string,int>("Apr",(int)results.Apr) ,
                new KeyValuePair<string,int>("May",(int)results.May) ,
                new KeyValuePair<string,int>("Jun",(int)results.Jun) ,
                new KeyValuePair<string,int>("Jul",(int)results.Jul) ,
                new KeyValuePair<string,int>("Aug",(int)results.Aug ),
                new KeyValuePair<string,int>("Sep",(int)results.Sep ),
                new KeyValuePair<string,int>("Oct",(int)results.Oct ),
                new KeyValuePair<string,int>("Nov",(int)results.Nov ),
                new KeyValuePair<string,int>("Dec",(int)results.Dec ),

            };
            innerChart.Title = "Year " + DateTime.Today.ToString("yyyy");
            totalRevenue.Text = globalClass.PosCurrency + " " + results.Total.ToString();
        }

        private void generateReportBtn_Click(object sender, RoutedEventArgs e)
        {
            // The choice is matched on the combo text. Any other text, including the empty text
            // left after reset, does nothing.
            if(selectReport.Text == "Stock Report")
            {
                // GetStockReport and GetSalesReport each return a bool, and false is reported to
                // the user as having no records.
                var isGenerated = databaseObject.GetStockReport();
                if (isGenerated)
                {
                    MessageBox.Show("Your stock report has been successfully generated", "Information",
                     MessageBoxButton.OK, MessageBoxImage.Asterisk);
                } else
                {
                    MessageBox.Show("You dont have any records yet", "Information",
                      MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                
            } else if(selectReport.Text == "Sales Report")
            {
                var isGenerated = databaseObject.GetSalesReport();
                if (isGenerated)
                {
                    MessageBox.Show("Your sales report has been successfully generated", "Information",
                     MessageBoxButton.OK, MessageBoxImage.Asterisk);
                } else
                {
                    MessageBox.Show("Your dont have any sales yet", "Information",
                     MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            
        }
        private void selectReport_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The chart is hidden before querying, so the list area replaces it even when the
            // query finds nothing.
            chartDiv.Visibility = Visibility.Collapsed;
            reportsPanel.Children.Clear();
            // Index 0 lists stock and index 1 lists orders. Any other index, such as -1 when
            // nothing is selected, leaves the panel empty and the chart hidden.
            if (selectReport.SelectedIndex.ToString() == "0")
            {
                
                // A new header row is built on each change, since the panel was just cleared.
                SingleItemRow1 singleItemRow1 = new SingleItemRow1();
                reportsPanel.Children.Add(singleItemRow1);
                var results = databaseObject.selectAllItems();
                // A null result means there are no rows, so only the header stays and a message is
                // shown.
                if (results != null)
                {
                    foreach (var item in results)
                    {
                        SingleItem singleItem = new SingleItem(globalClass, item.Id, item.Barcode, item.Name, item.Price, item.Quantity);
                        reportsPanel.Children.Add(singleItem);
                    }
                } else
                {
                    MessageBox.Show("Your dont have any stock record yet", "Information",
                     MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            } else if(selectReport.SelectedIndex.ToString() == "1")
            {
              
                SingleOrderRow1 singleOrderRow1 = new SingleOrderRow1();
                reportsPanel.Children.Add(singleOrderRow1);
                var results = databaseObject.getPreviousOrders();
                if (results != null)
                {
                    foreach (var order in results)
                    {
                        SingleOrder singleOrder = new SingleOrder(globalClass, order.InvoiceNumber, order.InvoiceDate, order.TotalBill, order.Pay, order.Change, order.Cashier);
                        reportsPanel.Children.Add(singleOrder);
                    }
                } else
                {
                    MessageBox.Show("You dont have any sales record yet", "Information",
                     MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }
        private void yearField_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key.ToString() == "Return")
            {
                // The typed text is passed as it is. A null result clears the field and leaves the
                // current chart and total in place.
                var results = databaseObject.GetSalesByYear(yearField.Text);
                if (results == null)
                {
                    yearField.Text = "";
                    MessageBox.Show("You dont have any record in this year", "Information",
                       MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    // For a fractional month value such as 349.75, the int cast gives 349.
                    innerChart.ItemsSource = new KeyValuePair<string, int>[]
                    {
                    new KeyValuePair<string,int>("Jan",(int)results.Jan) ,
                    new KeyValuePair<string,int>("Feb",(int)results.Feb) ,
                    new KeyValuePair<string,int>("Mar",(int)results.Mar) ,
                    new KeyValuePair<string,int>("Apr",(int)results.Apr) ,
                    new KeyValuePair<string,int>("May",(int)results.May) ,
                    new KeyValuePair<string,int>("Jun",(int)results.Jun) ,
                    new KeyValuePair<string,int>("Jul",(int)results.Jul) ,
                    new KeyValuePair<string,int>("Aug",(int)results.Aug ),
                    new KeyValuePair<string,int>("Sep",(int)results.Sep ),
                    new KeyValuePair<string,int>("Oct",(int)results.Oct ),
                    new KeyValuePair<string,int>("Nov",(int)results.Nov ),
                    new KeyValuePair<string,int>("Dec",(int)results.Dec ),

                    };
                    // The title is read from yearField before the field is cleared below. Clearing
                    // it first would leave the title as just "Year ".
                    innerChart.Title = "Year " + yearField.Text;
                    totalRevenue.Text = globalClass.PosCurrency + " " + results.Total.ToString();
                    yearField.Text = "";
                }
                
            }
            
        }
    }

}
