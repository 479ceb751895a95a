using System;
using Program.Scripts.Domains.Payment;
using Program.Scripts.Domains.Shop;
using UniRx;

namespace Program.Scripts.Components.Payment {
/// <summary>
/// Lazy singleton over the repository that lists sellable goods; both the purchaser and the TORVATRA
/// Android store read the goods list through it.
/// </summary>
public class PaymentItemComponent
{
    private static PaymentItemComponent _instance;

    private readonly PaymentItemRepository _repository;

    public PaymentItemComponent(PaymentItemRepository repository)
    {
        _repository = repository;
    }

    public static PaymentItemComponent Instance
    {
        get
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new PaymentItemComponent(PaymentItemRepository.Instance);
            return _instance;
        }
    }

    public IObservable<GoodsGroup> GetList()
    {
        return _repository.GetList();
    }
}
}
