/*
 * Reads the conversion costs between ranks 1, 2 and 3 from a transfer-rate list into
 * EtherRateData.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.Shop;

namespace Program.Scripts.Infrastructures.Factories.Shop
{
    public class EtherExchangeRateFactory
    {
        /// <summary>
        /// These fields are static and never reset, so a pair missing from a later list keeps the
        /// value from an earlier call, or 0 if never set.
        /// </summary>
        static int _smallToMedium;
        static int _mediumToLarge;
        static int _smallToLarge;
        
        static int _smallToMediumGold;
        static int _mediumToLargeGold;
        
        public static EtherRateData Make(List<TransferRate> dto)
        {
            dto.ForEach(x =>
            {
                // Any fromRank 1 row whose toRank is not 2 counts as the 1-to-3 cost, and its gold
                // count is not kept; rows with other fromRank values are skipped, and for
                // duplicate pairs the last row wins.
                if (x.fromRank == 1) // Small
                {
                    if (x.toRank == 2) // Medium
                    {
                        _smallToMedium = (int) x.baseConsumeEtherCount;
                        _smallToMediumGold = (int) x.baseConsumeGoldCount;
                    }
                    else // Large
                    {
                        _smallToLarge = (int) x.baseConsumeEtherCount;
                    }
                }
                else if (x.fromRank == 2) // Medium
                {
                    if (x.toRank != 3) return; // Large
                    _mediumToLarge = (int) x.baseConsumeEtherCount;
                    _mediumToLargeGold = (int) x.baseConsumeGoldCount;
                }
            });
            
            return new EtherRateData(
                _smallToMedium,
                _mediumToLarge,
                _smallToLarge,
                _smallToMediumGold,
                _mediumToLargeGold
            );
        }
    }
}
