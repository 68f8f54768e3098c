/*
 * Splits a scanned code into an EAN and an optional amount at a separator character taken from
 * configuration.
 */
using System;
using System.Linq;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal
{
    internal class GoodsCode
    {
        public string EAN { get; private set; }

        public decimal? Amount { get; private set; }

        private static char _codeAmountSeparator {get;set;}

        public GoodsCode(string code)
        {
            // The separator is read once and cached statically. For example, with '*', "8590001*3"
            // gives EAN "8590001" and Amount 3.
            if (GoodsCode._codeAmountSeparator == default(char))
                GoodsCode._codeAmountSeparator = ConfigHelper.Configuration.CodeAmountSeparator;

            string[] data = code.Split(_codeAmountSeparator);
            EAN = data[0];
            if (data.Count() > 1)
                Amount = Convert.ToDecimal(data[1]);
            else
                Amount = null;
        }    
    }
}
