/*
 * Reports the outcome of a guild entry request: a required success flag, an optional Error and a
 * required approval flag.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"RequestGuildEntryResult")]
    public  class RequestGuildEntryResult : IExtensible
    {
        private bool _isSuccess;
        /// <summary>
        /// Null by default and left out of the encoding while it is null.
        /// </summary>
        private Error _error = null;
        /// <summary>
        /// approval is a required field separate from isSuccess, so it is written even when the
        /// request failed, and a reader gets both values.
        /// </summary>
        private bool _approval;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"approval", DataFormat = DataFormat.Default)]
        public bool approval
        {
            get { return _approval; }
            set { _approval = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
