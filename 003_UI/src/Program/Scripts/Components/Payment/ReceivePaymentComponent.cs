/*
 * Lazily created singleton that hands a purchased Unity IAP product to ReceivePaymentRepository
 * and returns the repository's result. Purchaser calls Receive from ProcessPurchase, and IsSuccess
 * on the result decides whether the pending store purchase is confirmed.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;
using Program.Scripts.Domains.Payment;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Exceptions;
using UniRx;

namespace Program.Scripts.Components.Payment {
public class ReceivePaymentComponent
{
    private static ReceivePaymentComponent _instance;

    private readonly ReceivePaymentRepository _repository;

    public ReceivePaymentComponent(ReceivePaymentRepository repository)
    {
        _repository = repository;
    }

    public static ReceivePaymentComponent GetInstance()
    {
        if (_instance != null)
        {
            return _instance;
        }
        _instance = new ReceivePaymentComponent(ReceivePaymentRepository.GetInstance());
        return _instance;
    }

    public IObservable<ReceivePaymentResult> Receive(Product purchasedProduct)
    {
        return _repository.Receive(purchasedProduct);
    }
}
}
