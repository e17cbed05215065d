/*
 * Encodes and decodes a signed envelope as an ordered five-part sequence: an optional serial
 * number tagged [0], a content choice holding either a distinguished name tagged [1] or an octet
 * string tagged [2], a signing time, an attachment list, and optional unsigned attributes tagged
 * [1]. WriteTagged builds an ElementList in exactly that order and writes it under the given tag.
 * The nested EnvelopeReader registers matching field decoders in the same order and rebuilds an
 * instance through the internal constructor. The two sides depend on sharing this field order,
 * because the reader finds each value by its position.
 */
using System;
using App.Asn1.Time;
using App.Certificates.Signed;
using App.Certificates.Unsigned;

namespace Encoding.Structures {
    public class SignedEnvelope : java.lang.Object, IEncodable {
        private DerInteger serialNumber;

        private ContentChoice content;

        private GeneralizedTime signingTime;

        private ElementList certificates;

        private ElementList unsignedAttributes;

        /// <summary>
        /// A per-instance zero value that WriteTagged compares against, so that a zero serial
        /// number is left out of the encoding.
        /// </summary>
        public DerInteger ZeroSerial;

        /// <summary>
        /// Set by the static constructor and used by Write and by the reader's Read and
        /// IsDefaultTag overloads.
        /// </summary>
        internal static Asn1Tag DefaultTag;

        private static EnvelopeReader defaultReader;

        /// <summary>
        /// The body is empty, but calling any static member makes the static constructor run first,
        /// so DefaultTag and defaultReader are set by the time it returns.
        /// </summary>
        public static void Initialize() {
        }

        public virtual void Write(java.io.OutputStream os) {
            this.WriteTagged(GetTag(), os);
        }

        public static EnvelopeReader GetDefaultReader() {
            return defaultReader;
        }

        private static void RequireNonNull(object value) {
            if (value == null) {
                throw new java.lang.IllegalArgumentException();
            }
        }

        public virtual Asn1Tag GetTag() {
            return DefaultTag;
        }

        /// <summary>
        /// Items are appended in the positions EnvelopeReader.Read expects: serial, content, time,
        /// attachments, attributes.
        /// </summary>
        public virtual void WriteTagged(Asn1Tag tag, java.io.OutputStream os) {
            ElementList.hk();
            ElementList list = new ElementList();
            // A zero serial is left out. On decoding, the reader supplies a default [0] 0, so the
            // value reads back as zero.
            if (!serialNumber.equals(ZeroSerial)) {
                LabeledValue.gg();
                Asn1Tag.ge();
                ((ElementCollection) list).a(new LabeledValue(new Asn1Tag(0L), serialNumber));
            }
            ((ElementCollection) list).a(content);
            ((ElementCollection) list).a(signingTime);
            ((ElementCollection) list).a(certificates);
            // Unsigned attributes are written only when present. Certificates are appended even
            // when the public constructor left them null.
            if (unsignedAttributes != null) {
                LabeledValue.gg();
                Asn1Tag.ge();
                ((ElementCollection) list).a(new LabeledValue(new Asn1Tag(1L), unsignedAttributes));
            }
            list.a(tag, os);
        }

        public virtual DerInteger GetSerialNumber() {
            return serialNumber;
        }

        public virtual ContentChoice GetContent() {
            return content;
        }

        public virtual DistinguishedName GetSignerInfo() {
            // Compares the content choice's selector with 1, the tag used for the
            // DistinguishedName alternative in the constructor and the reader. Any other
            // alternative returns null.
            if (content.a().a() == 1L) {
                return (DistinguishedName) ((LabeledValue) content.g()).u();
            } else {
                return null;
            }
        }

        public virtual OctetString GetPayload() {
            // The selector 2 matches the OctetString alternative. For a distinguished-name
            // content, this returns null.
            if (content.a().a() == 2L) {
                return (OctetString) ((LabeledValue) content.g()).u();
            } else {
                return null;
            }
        }

        public virtual GeneralizedTime GetSigningTime() {
            return signingTime;
        }

        public virtual ElementList GetCertificates() {
            return certificates;
        }

        public virtual ElementList GetUnsignedAttributes() {
            return unsignedAttributes;
        }

        /// <summary>
        /// Returns null when there are no unsigned attributes or no entry matches the fixed
        /// identifier. Otherwise it returns the bytes of the first match.
        /// </summary>
        public virtual byte[] GetTimestampToken() {
            AttributeEntry entry = null;
            int index = 0;
            while (unsignedAttributes != null && index < unsignedAttributes.@do()) {
                entry = (AttributeEntry) ((ElementCollection) unsignedAttributes).a(index);
                if (entry.bm().equals(App.Certificates.Signed.e.bu)) {
                    break;
                }
                // Resetting the entry on each miss means that a loop which runs out of entries
                // leaves it null, so the check below can tell the two outcomes apart.
                entry = null;
                index += 1;
            }
            if (entry != null) {
                return entry.bo().f();
            } else {
                return null;
            }
        }

        /// <summary>
        /// The public constructor may leave the attachment list null, so the list is created on
        /// first use.
        /// </summary>
        public virtual void AddAttachment(Attachment attachment) {
            if (certificates == null) {
                ElementList.hk();
                this.certificates = new ElementList();
            }
            ((ElementCollection) certificates).a(attachment);
        }

        /// <summary>
        /// Content must be either a DistinguishedName, wrapped as alternative [1], or an
        /// OctetString, wrapped as alternative [2]. Any other type throws NoSuchAlgorithmException.
        /// The certificate and attribute lists are not checked and may be null.
        /// </summary>
        public SignedEnvelope(DerInteger serial, IEncodable contentValue, java.util.Date date, ElementList certificateList, ElementList attributes) {
            DerInteger.EnsureInitialized();
            this.ZeroSerial = new DerInteger(0L);
            RequireNonNull(serial);
            this.serialNumber = serial;
            RequireNonNull(contentValue);
            if (contentValue is DistinguishedName) {
                LabeledValue.gg();
                this.content = new ContentChoice(new LabeledValue(Asn1Tag.a(1L), (DistinguishedName) contentValue));
            } else if (contentValue is OctetString) {
                LabeledValue.gg();
                this.content = new ContentChoice(new LabeledValue(Asn1Tag.a(2L), (OctetString) contentValue));
            } else {
                string message = "Invalid Type";
                throw new java.security.NoSuchAlgorithmException(message);
            }
            RequireNonNull(date);
            GeneralizedTime.EnsureInitialized3();
            this.signingTime = new GeneralizedTime(date);
            this.certificates = certificateList;
            this.unsignedAttributes = attributes;
        }

        /// <summary>
        /// Used by EnvelopeReader with values that are already decoded. Unlike the public
        /// constructor, this one requires a non-null certificate list, while attributes may still
        /// be null.
        /// </summary>
        internal SignedEnvelope(DerInteger serial, ContentChoice contentChoice, GeneralizedTime time, ElementList certificateList, ElementList attributes) {
            DerInteger.EnsureInitialized();
            this.ZeroSerial = new DerInteger(0L);
            RequireNonNull(serial);
            this.serialNumber = serial;
            RequireNonNull(contentChoice);
            this.content = contentChoice;
            RequireNonNull(time);
            this.signingTime = time;
            RequireNonNull(certificateList);
            this.certificates = certificateList;
            this.unsignedAttributes = attributes;
        }

        static SignedEnvelope() {
            DefaultTag = ElementList.@do;
            defaultReader = new EnvelopeReader();
        }

        /// <summary>
        /// One shared instance is created by the static constructor and returned by
        /// GetDefaultReader.
        /// </summary>
        public class EnvelopeReader : java.lang.Object, IDecoder {
            private ElementList.ItemBuilder builder;

            public EnvelopeReader() {
                this.builder = new ElementList.ItemBuilder();
                Asn1Tag.ge();
                // The serial field gets a default of [0] 0, which matches the writer's choice to
                // leave out zero serials.
                LabeledValue.LabeledValueSpec serialSpec = LabeledValue.@if(new Asn1Tag(0L), DerInteger.GetDecoder());
                LabeledValue.gg();
                Asn1Tag.ge();
                Asn1Tag serialTag = new Asn1Tag(0L);
                DerInteger.EnsureInitialized();
                this.builder.@if(serialSpec, new LabeledValue(serialTag, new DerInteger(0L)));
                ContentChoice.ChoiceBuilder choice = new ContentChoice.ChoiceBuilder();
                Asn1Tag.ge();
                choice.@if(new LabeledValue.LabeledValueSpec(new Asn1Tag(1L), DistinguishedName.aR()));
                Asn1Tag.ge();
                choice.@if(new LabeledValue.LabeledValueSpec(new Asn1Tag(2L), OctetString.GetDecoder()));
                this.builder.@int(choice);
                this.builder.@int(GeneralizedTime.GetParser());
                this.builder.@int(new ElementList.ItemWrapper(Attachment.aM()));
                Asn1Tag.ge();
                // The attributes field is registered with a different builder call from the three
                // fields before it. Read treats a null item at index 4 as absent.
                this.builder.@new(new LabeledValue.LabeledValueSpec(new Asn1Tag(1L), new ElementList.ItemWrapper(AttributeEntry.bn())));
            }

            public virtual IEncodable Read(Asn1Tag tag, java.io.InputStream input) {
                ElementList items = (ElementList) this.builder.a(tag, input);
                // Checks that the decoded list has exactly five items before any of them are read
                // by position.
                global::a.a.a.a.Checks.a((items.@do() != 5 ? 0 : 1) != 0);
                // The serial item is a LabeledValue, so its inner DerInteger is unwrapped. The
                // content, time and attachments at indexes 1 to 3 are passed on as they are.
                IEncodable serial = ((LabeledValue) ((ElementCollection) items).a(0)).u();
                IEncodable attributes;
                if (((ElementCollection) items).a(4) == null) {
                    attributes = null;
                } else {
                    attributes = ((LabeledValue) ((ElementCollection) items).a(4)).u();
                }
                // Makes sure the static state has been set up before the constructor runs.
                SignedEnvelope.Initialize();
                return new SignedEnvelope((DerInteger) serial, (ContentChoice) ((ElementCollection) items).a(1), (GeneralizedTime) ((ElementCollection) items).a(2), (ElementList) ((ElementCollection) items).a(3), (ElementList) attributes);
            }

            public virtual bool IsDefaultTag(Asn1Tag tag) {
                return SignedEnvelope.DefaultTag.equals(tag);
            }

            /// <summary>
            /// Uses the class-wide DefaultTag, the same tag that Write uses, so output from Write
            /// can be read back with this overload.
            /// </summary>
            public virtual IEncodable Read(java.io.InputStream input) {
                return this.Read(SignedEnvelope.DefaultTag, input);
            }
        }
    }
}
