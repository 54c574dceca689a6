// Stand-in for the chart control library System.Windows.Controls.DataVisualization.Toolkit,
// which no package registry here serves. It holds only the members ReportsPage uses, drawn with
// plain WPF panels: a Chart with a Series collection, and a ColumnSeries of one column per item.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

namespace System.Windows.Controls.DataVisualization.Charting
{
    /// <summary>
    /// Shows the series added to Series side by side.
    /// </summary>
    public class Chart : ContentControl
    {
        public Chart()
        {
            UniformGrid panel = new UniformGrid { Rows = 1 };
            Content = panel;
            Series.CollectionChanged += (sender, e) =>
            {
                panel.Children.Clear();
                foreach (ColumnSeries series in Series)
                {
                    panel.Children.Add(series);
                }
            };
        }

        public ObservableCollection<ColumnSeries> Series { get; } = new ObservableCollection<ColumnSeries>();
    }

    /// <summary>
    /// Draws one column per item of ItemsSource under the title. A column's height is the value
    /// found at DependentValuePath relative to the largest value, and its label is the value found
    /// at IndependentValuePath. Setting ItemsSource or Title draws it again.
    /// </summary>
    public class ColumnSeries : ContentControl
    {
        private IEnumerable itemsSource;
        private string title;

        public string DependentValuePath { get; set; }
        public string IndependentValuePath { get; set; }
        public IEnumerable ItemsSource { get => itemsSource; set { itemsSource = value; Redraw(); } }
        public string Title { get => title; set { title = value; Redraw(); } }

        private static object ValueAt(object item, string path)
        {
            return item.GetType().GetProperty(path).GetValue(item);
        }

        private void Redraw()
        {
            List<object> items = itemsSource == null ? new List<object>() : itemsSource.Cast<object>().ToList();
            List<double> values = items.Select(item => Convert.ToDouble(ValueAt(item, DependentValuePath))).ToList();
            double largest = values.DefaultIfEmpty(0).Max();

            // Each column is a grid whose two star rows split the height as (largest - value) to
            // value, so the bar in the lower row is in proportion without measuring.
            Grid columns = new Grid();
            for (int i = 0; i < items.Count; i++)
            {
                Grid column = new Grid();
                column.RowDefinitions.Add(new RowDefinition { Height = new GridLength(largest - values[i], GridUnitType.Star) });
                column.RowDefinitions.Add(new RowDefinition { Height = new GridLength(values[i], GridUnitType.Star) });
                column.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                Rectangle bar = new Rectangle { Fill = Brushes.SteelBlue, Margin = new Thickness(4, 0, 4, 0) };
                Grid.SetRow(bar, 1);
                column.Children.Add(bar);

                TextBlock label = new TextBlock { Text = Convert.ToString(ValueAt(items[i], IndependentValuePath)), HorizontalAlignment = HorizontalAlignment.Center };
                Grid.SetRow(label, 2);
                column.Children.Add(label);

                columns.ColumnDefinitions.Add(new ColumnDefinition());
                Grid.SetColumn(column, i);
                columns.Children.Add(column);
            }

            DockPanel chart = new DockPanel();
            TextBlock heading = new TextBlock { Text = title, FontWeight = FontWeights.Bold, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(0, 0, 0, 6) };
            DockPanel.SetDock(heading, Dock.Top);
            chart.Children.Add(heading);
            chart.Children.Add(columns);
            Content = chart;
        }
    }
}
