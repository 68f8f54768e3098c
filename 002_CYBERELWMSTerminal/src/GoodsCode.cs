using System;
using CYBEREL.WMS.Database.Client;
using System.Linq;

namespace CYBEREL.WMS.Terminal
{
    class GoodsCode
    {
        public string EAN { get; private set; }
        public decimal? Amount { get; private set; }

        private static char _codeAmountSeparator { get; set; }

        public GoodsCode(string code)
        {
            // A zero char means the separator is not loaded yet; it is read from configuration
            // once and cached for all later codes.
            if (_codeAmountSeparator == 0)
            {
                _codeAmountSeparator = ConfigHelper.Configuration.CodeAmountSeparator;
            }
            var parts = code.Split(_codeAmountSeparator);
            this.EAN = parts[0];
            if (parts.Count() > 1)
            {
                // With separator ';', "8591234;5" gives EAN "8591234" and Amount 5; text after a
                // second separator is ignored.
                this.Amount = Convert.ToDecimal(parts[1]);
                return;
            }
            this.Amount = null;
        }
    }
}
