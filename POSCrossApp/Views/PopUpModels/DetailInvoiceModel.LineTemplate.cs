/*
 * Builds the row template for one invoice line: a six-column grid whose labels bind to the
 * ItemName, SKUCode, Type, Price, Qty, Discount and LinePrice properties of whatever object each
 * row is bound to. The template only describes the layout, and the list that uses it supplies each
 * row's binding context and values.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels {
    public partial class DetailInvoiceModel : ContentPage {
        private DataTemplate LoadDataTemplate() {
                // The factory lambda runs once per row, so every row gets its own grid and labels
                // rather than sharing controls.
                var dataTemplate = new DataTemplate(() => {
                    
                    // Columns 0 and 3 have fixed widths of 120 and 50, and the other four columns
                    // split the leftover width equally.
                    var grid = new Grid() {
                        ColumnDefinitions = new ColumnDefinitionCollection {
                            new ColumnDefinition { Width = new GridLength(120) },
                            new ColumnDefinition { Width = GridLength.Star },
                            new ColumnDefinition { Width = GridLength.Star },
                            new ColumnDefinition { Width = new GridLength(50) },
                            new ColumnDefinition { Width = GridLength.Star },
                            new ColumnDefinition { Width = GridLength.Star }
                        }
                    };

                    // Stacks the item name above the SKU inside column 0.
                    var stackitem = new StackLayout() {
                        Orientation = StackOrientation.Vertical
                    };

                    stackitem.SetValue(Grid.ColumnProperty, 0);
                    stackitem.SetValue(Grid.RowProperty, 0);
                    // Long names are cut to at most three lines and end with an ellipsis.
                    var itemname = new Label() {
                        MaxLines = 3,
                        LineBreakMode = LineBreakMode.TailTruncation
                    };
                    itemname.SetBinding(Label.TextProperty, new Binding("ItemName"));
                    stackitem.Children.Add(itemname);

                    var skucode = new Label() { StyleId = "LBLSKU" };
                    skucode.SetBinding(Label.TextProperty, new Binding("SKUCode"));
                    // The negative top margin pulls the SKU 8 units up, closer to the name.
                    skucode.Margin = new Thickness(0, -8, 0, 0);
                    stackitem.Children.Add(skucode);

                    grid.Children.Add(stackitem);

                    var trans = new Label();
                    // Grid position is set through attached properties, and every cell uses row 0,
                    // so each row's grid has a single row.
                    trans.SetValue(Grid.ColumnProperty, 1);
                    trans.SetValue(Grid.RowProperty, 0);
                    trans.SetBinding(Label.TextProperty, new Binding("Type"));
                    grid.Children.Add(trans);

                    var itemprice = new Label();
                    itemprice.SetValue(Grid.ColumnProperty, 2);
                    itemprice.SetValue(Grid.RowProperty, 0);
                    // "F" uses the culture's default number of decimals, usually two, so 3.5 shows
                    // as $3.50.
                    itemprice.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "${0:F}"));
                    grid.Children.Add(itemprice);

                    var itemqty = new Label();
                    itemqty.SetValue(Grid.ColumnProperty, 3);
                    itemqty.SetValue(Grid.RowProperty, 0);
                    // Quantity shows up to five decimals and drops trailing zeros, so 2 shows as 2
                    // and 1.25 as 1.25.
                    itemqty.SetBinding(Label.TextProperty, new Binding("Qty", stringFormat: "{0:0.#####}"));
                    grid.Children.Add(itemqty);

                    var discount = new Label();
                    discount.SetValue(Grid.ColumnProperty, 4);
                    discount.SetValue(Grid.RowProperty, 0);
                    // The discount uses the same currency format as the price.
                    discount.SetBinding(Label.TextProperty, new Binding("Discount", stringFormat: "${0:F}"));
                    grid.Children.Add(discount);

                    var lineprice = new Label();
                    lineprice.SetValue(Grid.ColumnProperty, 5);
                    lineprice.SetValue(Grid.RowProperty, 0);
                    // The line total also uses the price's currency format.
                    lineprice.SetBinding(Label.TextProperty, new Binding("LinePrice", stringFormat: "${0:F}"));
                    grid.Children.Add(lineprice);

                    return grid;
                });
                return dataTemplate;
        }
        
    }
}
