/*
 * Holds the ether exchange rates fetched from the server and computes rates between ether sizes.
 * SetEtherRate pulls an EtherRateData through EtherRepository and stores it in a reactive
 * property, which the UI watches through SetEtherRateData. Both calculation methods read that
 * stored data. A rate must therefore be stored before either method is called, since until then
 * the property's value is null.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Domains.Shop
{
    public class EtherChangeRete
    {
        /// <summary>
        /// Shared instance created at type initialization and returned by Instance. The public
        /// constructor still allows separate instances, each with its own rate data.
        /// </summary>
        private static readonly EtherChangeRete _singleInstance = new EtherChangeRete();

        private readonly ReactiveProperty<EtherRateData> _etherRateData;

        public EtherChangeRete()
        {
            _etherRateData = new ReactiveProperty<EtherRateData>();
        }

        public IReadOnlyReactiveProperty<EtherRateData> SetEtherRateData => _etherRateData;

        private int SmallToMedium => _etherRateData.Value.SmallToMedium;
        private int MediumToLarge => _etherRateData.Value.MediumToLarge;
        private int SmallToLarge => _etherRateData.Value.SmallToLarge;
        private int SmallToMediumGold => _etherRateData.Value.SmallToMediumGold;
        private int MediumToLargeGold => _etherRateData.Value.MediumToLargeGold;

        public static EtherChangeRete Instance => _singleInstance;

        /// <summary>
        /// The rate is stored only as a value passes through Do, so nothing changes until the
        /// caller subscribes to the returned observable.
        /// </summary>
        public IObservable<Unit> SetEtherRate()
        {
            return EtherRepository.Instance()
                .SetTransformRate()
                .Do(a => { _etherRateData.Value = a; })
                .AsUnitObservable();
        }

        /// <summary>
        /// Trace: Small to any size gives 1. Medium to Small gives SmallToMedium, and Medium to
        /// Medium or Large gives 1. Large to Small gives SmallToLarge, and Large to Medium or Large
        /// gives MediumToLarge.
        /// </summary>
        public int CalculateEtherRate(EtherSizeType selectEther, EtherSizeType targetEther)
        {
            if (selectEther == EtherSizeType.Small)
            {
                return 1;
            }

            if (selectEther == EtherSizeType.Medium)
            {
                if (targetEther == EtherSizeType.Small)
                {
                    return SmallToMedium;
                }

                return 1;
            }

            // 大のとき
            if (targetEther == EtherSizeType.Small)
            {
                return SmallToLarge;
            }

            return MediumToLarge;
        }


        public int CalculateEtherRateGold(EtherSizeType selectEther, EtherSizeType targetEther)
        {
            // The < and > comparisons assume the enum values ascend as Small, Medium, Large. A
            // two-step change costs both gold steps: for example, SmallToMediumGold 100 plus
            // MediumToLargeGold 300 gives 400.
            if (selectEther < targetEther)
            {
                if (selectEther == EtherSizeType.Small && targetEther == EtherSizeType.Large)
                {
                    return SmallToMediumGold + MediumToLargeGold;
                }

                if (selectEther == EtherSizeType.Small)
                {
                    return SmallToMediumGold;
                }

                return MediumToLargeGold;
            }

            if (selectEther > targetEther)
            {
                if (selectEther == EtherSizeType.Large && targetEther == EtherSizeType.Small)
                {
                    return SmallToMediumGold + MediumToLargeGold;
                }

                if (selectEther == EtherSizeType.Medium)
                {
                    return SmallToMediumGold;
                }
            }

            // Reached by Large to Medium and by equal sizes, and both return MediumToLargeGold.
            return MediumToLargeGold;
        }
    }

    public class EtherRateData
    {
        public EtherRateData(int smallToMedium, int mediumToLarge,
            int smallToLarge, int smallToMediumGold, int mediumToLargeGold)
        {
            SmallToMedium = smallToMedium;
            MediumToLarge = mediumToLarge;
            SmallToLarge = smallToLarge;
            SmallToMediumGold = smallToMediumGold;
            MediumToLargeGold = mediumToLargeGold;
        }

        public int SmallToMedium { get; }
        public int MediumToLarge { get; }
        public int SmallToLarge { get; }
        public int SmallToMediumGold { get; }
        public int MediumToLargeGold { get; }
    }
}
