/*
 * Serializes and deserializes several App.Models message types in protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader. Each type has a Write that emits its fields in
 * field-number order, and a Read that loops over incoming field headers and dispatches on the
 * number. Nested messages are framed with StartSubItem/EndSubItem and handled by recursively
 * calling the overload for the member's static type, so the overloads call into one another
 * (CurrencyWallet → Currency → CurrencyIssue → CurrencyMaster). Read takes an existing instance or
 * null and creates the object lazily, registering it with the reader through NoteObject. Field
 * numbers it does not know are kept as extension data and written back out by the matching Write.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
private static void Write(App.Models.CommunicationMessages obj, ProtoWriter dest)
{
// The check is on the exact runtime type because this Write only knows this class's fields; a
// subclass instance throws rather than silently losing its extra members.
if(obj.GetType() != typeof(App.Models.CommunicationMessages))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CommunicationMessages), obj.GetType());
}
// A null list writes nothing for field 1. Each element is then written as its own field-1 entry
// with a length-delimited header (tag byte (1<<3)|2 = 10), not as one packed block.
if (obj.messages != null) { 
foreach (App.Models.CommunicationMessage whole in obj.messages) { 
ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
// StartSubItem reserves the length prefix for the nested message and EndSubItem fills it in, so
// every token must be ended exactly once and in nesting order.
SubItemToken token = ProtoWriter.StartSubItem(whole, dest);
Write(whole, dest);
ProtoWriter.EndSubItem(token, dest);
}
}
// count is always written, even when zero, so a reader always sees field 2 (tag (2<<3)|0 = 16) for
// this type.
int value = obj.count;
ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
ProtoWriter.WriteInt32(value, dest);
// Re-emits any unknown fields captured into obj by an earlier Read, so a round trip keeps data
// from field numbers this code does not handle.
ProtoWriter.AppendExtensionData(obj, dest);
}
private static App. Models.CommunicationMessages Read(App. Models.CommunicationMessages obj, ProtoReader source)
{
// The loop stops when ReadFieldHeader returns 0 or less, which happens at the end of the stream or
// at the end of the enclosing sub-item's length.
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { global::System.Collections.Generic. List<App.Models.CommunicationMessage> _messages;
switch (fieldNumber)
{
case 1:
// The target is created only when the first field arrives, so a caller passing null gets an object
// built from the data, while a caller passing an instance has fields merged into it.
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CommunicationMessages(), source);
}
_messages = obj.messages ?? (new global::System.Collections.Generic. List<App.Models.CommunicationMessage>());
// The current field number is kept so that TryReadFieldHeader only consumes the next header if it
// repeats field 1; any other header stays unread for the outer loop to dispatch.
fieldNumber = source.FieldNumber;
do {
SubItemToken token = ProtoReader.StartSubItem(source);
// The null cast selects the CommunicationMessage overload and makes each repeated entry produce a
// fresh element instead of merging into a previous one.
_messages.Add(Read((App.Models.CommunicationMessage)null, source));
ProtoReader.EndSubItem(token, source);
} while (source.TryReadFieldHeader(fieldNumber));
// continue restarts the outer while loop; the default branch's break leaves only the switch, so
// both paths go on reading headers.
continue;
case 2:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CommunicationMessages(), source);
}
int value = source.ReadInt32();
obj.count = value;
continue;
default:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CommunicationMessages(), source);
}
// Stores the unrecognised field on obj so the matching Write can append it again later.
source.AppendExtensionData(obj);
break;
}
}
// With no fields at all, for example an empty sub-message, a default instance is still created and
// registered, so Read returns null only if it cannot get this far.
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CommunicationMessages(), source);
}
return obj;
}
private static void Write(App.Models.ConfirmGooglePlayPaymentParameter obj, ProtoWriter dest)
{
if(obj.GetType() != typeof(App.Models.ConfirmGooglePlayPaymentParameter))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ConfirmGooglePlayPaymentParameter), obj.GetType());
}
// salesItemID is written even when zero, as a plain int32 varint under field 1.
int value = obj.salesItemID;
ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
ProtoWriter.WriteInt32(value, dest);
ProtoWriter.AppendExtensionData(obj, dest);
}
private static App. Models.ConfirmGooglePlayPaymentParameter Read(App. Models.ConfirmGooglePlayPaymentParameter obj, ProtoReader source)
{
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0)
{
switch (fieldNumber)
{
case 1:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.ConfirmGooglePlayPaymentParameter(), source);
}
int value = source.ReadInt32();
obj.salesItemID = value;
continue;
default:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.ConfirmGooglePlayPaymentParameter(), source);
}
source.AppendExtensionData(obj);
break;
}
}
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.ConfirmGooglePlayPaymentParameter(), source);
}
return obj;
}
private static void Write(App.Models.ConfirmGooglePlayPaymentResult obj, ProtoWriter dest)
{
if(obj.GetType() != typeof(App.Models.ConfirmGooglePlayPaymentResult))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ConfirmGooglePlayPaymentResult), obj.GetType());
}
// isSuccess is always emitted as a varint 0 or 1, so false is sent explicitly rather than left
// out.
bool value = obj.isSuccess;
ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
ProtoWriter.WriteBoolean(value, dest);
// trackerID is skipped when null and also when empty, unlike CreateGuildRequestParameter.name,
// which is written even as an empty string.
if (obj.trackerID != null && obj.trackerID != "") { 
string value0 = obj.trackerID;
ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
ProtoWriter.WriteString(value0, dest);
}
ProtoWriter.AppendExtensionData(obj, dest);
}
private static App. Models.ConfirmGooglePlayPaymentResult Read(App. Models.ConfirmGooglePlayPaymentResult obj, ProtoReader source)
{
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) {
switch (fieldNumber)
{
case 1:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.ConfirmGooglePlayPaymentResult(), source);
}
bool value = source.ReadBoolean();
obj.isSuccess = value;
continue;
case 2:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.ConfirmGooglePlayPaymentResult(), source);
}
string value0 = source.ReadString();
// The string is assigned only when non-null, so an existing trackerID on a reused instance is not
// replaced by null.
if (value0 != null)
{
obj.trackerID = value0;
}
continue;
default:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.ConfirmGooglePlayPaymentResult(), source);
}
source.AppendExtensionData(obj);
break;
}
}
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.ConfirmGooglePlayPaymentResult(), source);
}
return obj;
}
private static void Write(App.Models.ContinueResult obj, ProtoWriter dest)
{
if(obj.GetType() != typeof(App.Models.ContinueResult))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.ContinueResult), obj.GetType());
}
// continueCount is unsigned and written with WriteUInt32, so it never takes the sign-extended
// varint form used for negative int32 values.
uint value = obj.continueCount;
ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
ProtoWriter.WriteUInt32(value, dest);
ProtoWriter.AppendExtensionData(obj, dest);
}
private static App. Models.ContinueResult Read(App. Models.ContinueResult obj, ProtoReader source)
{
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0)
{
switch (fieldNumber)
{
case 1:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.ContinueResult(), source);
}
uint value = source.ReadUInt32();
obj.continueCount = value;
continue;
default:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.ContinueResult(), source);
}
source.AppendExtensionData(obj);
break;
}
}
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.ContinueResult(), source);
}
return obj;
}
private static void Write(App.Models.CreateDataLinkCredentialResult obj, ProtoWriter dest)
{
if(obj.GetType() != typeof(App.Models.CreateDataLinkCredentialResult))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CreateDataLinkCredentialResult), obj.GetType());
}
// dataLinkCredential and error are independent optional sub-messages; either, both or neither may
// be written, each under its own field number.
if (obj.dataLinkCredential != null) { 
ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(obj.dataLinkCredential, dest);
Write(obj.dataLinkCredential, dest);
ProtoWriter.EndSubItem(token, dest);
}
if (obj.error != null) { 
ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
SubItemToken token0 = ProtoWriter.StartSubItem(obj.error, dest);
Write(obj.error, dest);
ProtoWriter.EndSubItem(token0, dest);
}
ProtoWriter.AppendExtensionData(obj, dest);
}
private static App. Models.CreateDataLinkCredentialResult Read(App. Models.CreateDataLinkCredentialResult obj, ProtoReader source)
{
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { App.Models.DataLinkCredential _dataLinkCredential; App.Models.Error _error;
switch (fieldNumber)
{
case 1:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateDataLinkCredentialResult(), source);
}
SubItemToken token = ProtoReader.StartSubItem(source);
// The current member value (null the first time) goes to the matching Read, and the result is
// stored only if non-null; if field 1 appears twice, the second occurrence is handed the object
// built from the first.
App.Models.DataLinkCredential value = Read(obj.dataLinkCredential, source);
ProtoReader.EndSubItem(token, source);
_dataLinkCredential = value;
if (_dataLinkCredential != null)
{
obj.dataLinkCredential = _dataLinkCredential;
}
continue;
case 2:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateDataLinkCredentialResult(), source);
}
SubItemToken token0 = ProtoReader.StartSubItem(source);
// Same merge pattern as field 1: the existing error instance, if any, is passed down so that
// repeated field-2 entries fill the same object.
App.Models.Error value0 = Read(obj.error, source);
ProtoReader.EndSubItem(token0, source);
_error = value0;
if (_error != null)
{
obj.error = _error;
}
continue;
default:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateDataLinkCredentialResult(), source);
}
source.AppendExtensionData(obj);
break;
}
}
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateDataLinkCredentialResult(), source);
}
return obj;
}
private static void Write(App.Models.CreateGuildRequestParameter obj, ProtoWriter dest)
{
if(obj.GetType() != typeof(App.Models.CreateGuildRequestParameter))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CreateGuildRequestParameter), obj.GetType());
}
if (obj.name != null) { 
string value = obj.name;
ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
ProtoWriter.WriteString(value, dest);
}
// textID is written only when it is neither null nor empty, so a reader leaves textID at whatever
// the constructor set when the string was empty.
if (obj.textID != null && obj.textID != "") { 
string value0 = obj.textID;
ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
ProtoWriter.WriteString(value0, dest);
}
ProtoWriter.AppendExtensionData(obj, dest);
}
private static App. Models.CreateGuildRequestParameter Read(App. Models.CreateGuildRequestParameter obj, ProtoReader source)
{
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { 
switch (fieldNumber)
{
case 1:global::System.String _name;
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateGuildRequestParameter(), source);
}
string value = source.ReadString();
_name = value;
if (_name != null)
{
obj.name = _name;
}
continue;
case 2:global::System.String _textID;
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateGuildRequestParameter(), source);
}
string value0 = source.ReadString();
_textID = value0;
if (_textID != null)
{
obj.textID = _textID;
}
continue;
default:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateGuildRequestParameter(), source);
}
source.AppendExtensionData(obj);
break;
}
}
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateGuildRequestParameter(), source);
}
return obj;
}
private static void Write(App.Models.CreateGuildResult obj, ProtoWriter dest)
{
if(obj.GetType() != typeof(App.Models.CreateGuildResult))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CreateGuildResult), obj.GetType());
}
bool value = obj.isSuccess;
ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
ProtoWriter.WriteBoolean(value, dest);
// error is optional here while isSuccess always precedes it, so a reader can rely on field 1 being
// present in output from this Write.
if (obj.error != null) { 
ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(obj.error, dest);
Write(obj.error, dest);
ProtoWriter.EndSubItem(token, dest);
}
ProtoWriter.AppendExtensionData(obj, dest);
}
private static App. Models.CreateGuildResult Read(App. Models.CreateGuildResult obj, ProtoReader source)
{
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { 
switch (fieldNumber)
{
case 1:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateGuildResult(), source);
}
bool value = source.ReadBoolean();
obj.isSuccess = value;
continue;
case 2:App.Models.Error _error;
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateGuildResult(), source);
}
SubItemToken token = ProtoReader.StartSubItem(source);
// The nested reader stops at the end of this sub-item's length, so the Error's fields cannot spill
// into the following CreateGuildResult fields.
App.Models.Error value0 = Read(obj.error, source);
ProtoReader.EndSubItem(token, source);
_error = value0;
if (_error != null)
{
obj.error = _error;
}
continue;
default:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateGuildResult(), source);
}
source.AppendExtensionData(obj);
break;
}
}
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CreateGuildResult(), source);
}
return obj;
}
private static void Write(App.Models.Currency obj, ProtoWriter dest)
{
if(obj.GetType() != typeof(App.Models.Currency))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.Currency), obj.GetType());
}
// currencyIssue is nested one level down and itself nests a CurrencyMaster, so writing a Currency
// recurses through three Write overloads.
if (obj.currencyIssue != null) { 
ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(obj.currencyIssue, dest);
Write(obj.currencyIssue, dest);
ProtoWriter.EndSubItem(token, dest);
}
// remainAmount is written even when zero, which lets readers tell a zero balance apart from data
// that lacks field 2 only by the field's presence.
uint value = obj.remainAmount;
ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
ProtoWriter.WriteUInt32(value, dest);
ProtoWriter.AppendExtensionData(obj, dest);
}
private static App. Models.Currency Read(App. Models.Currency obj, ProtoReader source)
{
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { 
switch (fieldNumber)
{
case 1:App.Models.CurrencyIssue _currencyIssue;
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.Currency(), source);
}
SubItemToken token = ProtoReader.StartSubItem(source);
// Passing obj.currencyIssue lets the CurrencyIssue Read below fill an existing instance field by
// field instead of replacing it.
App.Models.CurrencyIssue value = Read(obj.currencyIssue, source);
ProtoReader.EndSubItem(token, source);
_currencyIssue = value;
if (_currencyIssue != null)
{
obj.currencyIssue = _currencyIssue;
}
continue;
case 2:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.Currency(), source);
}
uint value0 = source.ReadUInt32();
obj.remainAmount = value0;
continue;
default:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.Currency(), source);
}
source.AppendExtensionData(obj);
break;
}
}
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.Currency(), source);
}
return obj;
}
private static void Write(App.Models.CurrencyIssue obj, ProtoWriter dest)
{
if(obj.GetType() != typeof(App.Models.CurrencyIssue))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CurrencyIssue), obj.GetType());
}
uint value = obj.ID;
ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
ProtoWriter.WriteUInt32(value, dest);
if (obj.currencyMaster != null) { 
ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(obj.currencyMaster, dest);
Write(obj.currencyMaster, dest);
ProtoWriter.EndSubItem(token, dest);
}
uint value0 = obj.price;
ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
ProtoWriter.WriteUInt32(value0, dest);
uint value1 = obj.amount;
ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
ProtoWriter.WriteUInt32(value1, dest);
if (obj.paymentID != null) { 
string value2 = obj.paymentID;
ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
ProtoWriter.WriteString(value2, dest);
}
// issuedAt is always written, but expiredAt below is left out when zero; a value of 0 therefore
// reads back as an absent field 7 and the member keeps its default.
uint value3 = obj.issuedAt;
ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
ProtoWriter.WriteUInt32(value3, dest);
// For example expiredAt 0 writes nothing, while 86400 writes header 7 (tag 56) followed by its
// varint.
if (obj.expiredAt != 0U) { 
uint value4 = obj.expiredAt;
ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
ProtoWriter.WriteUInt32(value4, dest);
}
ProtoWriter.AppendExtensionData(obj, dest);
}
private static App. Models.CurrencyIssue Read(App. Models.CurrencyIssue obj, ProtoReader source)
{
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { App.Models.CurrencyMaster _currencyMaster; 
// Case order here follows field number, not the local variable numbering; each case matches the
// field number written by the Write above.
switch (fieldNumber)
{
case 1:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyIssue(), source);
}
uint value2 = source.ReadUInt32();
obj.ID = value2;
continue;
case 2:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyIssue(), source);
}
SubItemToken token = ProtoReader.StartSubItem(source);
// When field 2 repeats, obj.currencyMaster is already set and the CurrencyMaster Read merges the
// new fields into it, so later strings overwrite earlier ones only when they arrive.
App.Models.CurrencyMaster value1 = Read(obj.currencyMaster, source);
ProtoReader.EndSubItem(token, source);
_currencyMaster = value1;
if (_currencyMaster != null)
{
obj.currencyMaster = _currencyMaster;
}
continue;
case 3:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyIssue(), source);
}
uint value0 = source.ReadUInt32();
obj.price = value0;
continue;
case 4:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyIssue(), source);
}
uint value = source.ReadUInt32();
obj.amount = value;
continue;
case 5:global::System.String _paymentID;
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyIssue(), source);
}
// paymentID is assigned only for a non-null read result, keeping any value already on a reused
// instance.
string value3 = source.ReadString();
_paymentID = value3;
if (_paymentID != null)
{
obj.paymentID = _paymentID;
}
continue;
case 6:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyIssue(), source);
}
uint value4 = source.ReadUInt32();
obj.issuedAt = value4;
continue;
case 7:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyIssue(), source);
}
// expiredAt is set only when field 7 is present, matching the Write that skips it at zero.
uint value5 = source.ReadUInt32();
obj.expiredAt = value5;
continue;
default:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyIssue(), source);
}
source.AppendExtensionData(obj);
break;
}
}
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyIssue(), source);
}
return obj;
}
private static void Write(App.Models.CurrencyMaster obj, ProtoWriter dest)
{
if(obj.GetType() != typeof(App.Models.CurrencyMaster))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CurrencyMaster), obj.GetType());
}
// platform, name and description are each skipped only when null; empty strings are written and
// read back as empty strings.
if (obj.platform != null) { 
string value = obj.platform;
ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
ProtoWriter.WriteString(value, dest);
}
if (obj.name != null) { 
string value0 = obj.name;
ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
ProtoWriter.WriteString(value0, dest);
}
if (obj.description != null) { 
string value1 = obj.description;
ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
ProtoWriter.WriteString(value1, dest);
}
// exiprationSeconds is omitted at zero, so a zero and a missing field look the same on the wire
// and read back to the member's default.
if (obj.exiprationSeconds != 0U) { 
uint value2 = obj.exiprationSeconds;
ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
ProtoWriter.WriteUInt32(value2, dest);
}
ProtoWriter.AppendExtensionData(obj, dest);
}
private static App. Models.CurrencyMaster Read(App. Models.CurrencyMaster obj, ProtoReader source)
{
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { global::System.String _name; global::System.String _platform; global::System.String _description;
switch (fieldNumber)
{
case 1:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyMaster(), source);
}
// The reads for fields 1 to 3 store non-null strings into the same-named members, so a field that
// is absent leaves the member as constructed or as passed in.
string value2 = source.ReadString();
_platform = value2;
if (_platform != null)
{
obj.platform = _platform;
}
continue;
case 2:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyMaster(), source);
}
string value1 = source.ReadString();
_name = value1;
if (_name != null)
{
obj.name = _name;
}
continue;
case 3:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyMaster(), source);
}
string value0 = source.ReadString();
_description = value0;
if (_description != null)
{
obj.description = _description;
}
continue;
case 4:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyMaster(), source);
}
uint value = source.ReadUInt32();
// Read without a zero check, so an explicit zero sent by another writer is stored as zero.
obj.exiprationSeconds = value;
continue;
default:
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyMaster(), source);
}
source.AppendExtensionData(obj);
break;
}
}
if (obj == null)
{
ProtoReader.NoteObject(obj = new App.Models.CurrencyMaster(), source);
}
return obj;
}
private static void Write(App.Models.CurrencyWallet obj, ProtoWriter dest)
{
if(obj.GetType() != typeof(App.Models.CurrencyWallet))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(App.Models.CurrencyWallet), obj.GetType());
}
// freeCurrency is written once under field 1, and each element of currencies follows as a separate
// field-2 sub-message.
if (obj.freeCurrency != null) { 
ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
SubItemToken token = ProtoWriter.StartSubItem(obj.freeCurrency, dest);
Write(obj.freeCurrency, dest);
ProtoWriter.EndSubItem(token, dest);
}
if (obj.currencies != null) { 
// A null currencies list writes no field 2 entries; an empty list also writes none, so both look
// the same on the wire.
foreach (App.Models.Currency whole in obj.currencies) { 
ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
SubItemToken token0 = ProtoWriter.StartSubItem(whole, dest);
Write(whole, dest);
ProtoWriter.EndSubItem(token0, dest);
}
}
// Unknown fields captured earlier on the wallet are appended after the known fields, as in every
// other Write here.
ProtoWriter.AppendExtensionData(obj, dest);
}
}
