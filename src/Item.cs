/*
 * Plain data holder for a stock item: id, barcode, name, float price, quantity and description,
 * each exposed as a get/set property over its own private field.
 */
namespace POS_SYSTEM
{
    class Item
    {
        private int id;
        private string barcode;
        private string name;
        private float price;
        private int quantity;
        private string description;
        public int Id { get => id; set => id = value; }
        public string Barcode { get => barcode; set => barcode = value; }
        public string Name { get => name; set => name = value; }
        public float Price { get => price; set => price = value; }
        public int Quantity { get => quantity; set => quantity = value; }
        public string Description { get => description; set => description = value; }
    }
}
