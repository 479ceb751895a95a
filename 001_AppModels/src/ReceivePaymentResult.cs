/*
 * Reports the outcome of receiving a payment as a protobuf-net message: a required success flag
 * and a required code, plus an optional message text.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"ReceivePaymentResult")]
    public  class ReceivePaymentResult : IExtensible
    {
        private bool _isSuccess;
        private string _code;
        /// <summary>
        /// Starts as the same empty string that DefaultValue names on the message member, so a
        /// reply without tag 3 reads back as "" rather than null; change both together.
        /// </summary>
        private string _message = "";
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"code", DataFormat = DataFormat.Default)]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// An empty message equals its DefaultValue, so protobuf-net leaves it out of the encoded
        /// message.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default), DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
