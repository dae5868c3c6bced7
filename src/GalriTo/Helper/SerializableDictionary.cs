namespace GalriTo.Helper {
    /// <summary>
    /// Dictionary that round-trips through XmlSerializer as Item/Key/Value elements and through
    /// binary formatters via ISerializable.
    /// </summary>
    [System.Serializable]
    public class SerializableDictionary<TKey, TVal>
        : System.Collections.Generic.Dictionary<TKey, TVal>, System.Xml.Serialization.IXmlSerializable, System.Runtime.Serialization.ISerializable {
            /// <summary>
            /// Built on first use and cached per instance, so a dictionary never written as XML
            /// never builds one.
            /// </summary>
            private System.Xml.Serialization.XmlSerializer keySerializer;
            private System.Xml.Serialization.XmlSerializer valueSerializer;

        #region Constructors
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SerializableDictionary() {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SerializableDictionary(
                System.Collections.Generic.IDictionary<TKey, TVal> dictionary
            )
                : base(dictionary) {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SerializableDictionary(
                System.Collections.Generic.IEqualityComparer<TKey> comparer
            )
                : base(comparer) {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SerializableDictionary(int capacity)
                : base(capacity) {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SerializableDictionary(
                System.Collections.Generic.IDictionary<TKey, TVal> dictionary,
                System.Collections.Generic.IEqualityComparer<TKey> comparer
            )
                : base(dictionary, comparer) {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SerializableDictionary(
                int capacity,
                System.Collections.Generic.IEqualityComparer<TKey> comparer
            )
                : base(capacity, comparer) {
            }
        #endregion

        #region ISerializable Members
            /// <summary>
            /// Reads the layout GetObjectData writes. The parameterless base constructor runs, so a
            /// custom comparer is not restored and keys use the default comparer after loading. A
            /// repeated key makes Add throw.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected SerializableDictionary(System.Runtime.Serialization.SerializationInfo info,
                                System.Runtime.Serialization.StreamingContext context) {
                int itemCount = info.GetInt32("ItemCount");
                for(int i = 0;i < itemCount;i++) {
                    System.Collections.Generic.KeyValuePair<TKey, TVal> kvp =
                        (System.Collections.Generic.KeyValuePair<TKey, TVal>)info.GetValue(string.Format("Item{0}", i),
                                  typeof(System.Collections.Generic.KeyValuePair<TKey, TVal>));
                    this.Add(kvp.Key, kvp.Value);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                        System.Runtime.Serialization.StreamingContext context) {
                // The count goes first, then each pair under Item{i} counting from 0. For example,
                // 3 entries give ItemCount, Item0, Item1, Item2.
                info.AddValue("ItemCount", this.Count);
                int i = 0;
                foreach(System.Collections.Generic.KeyValuePair<TKey, TVal> kvp in this) {
                    info.AddValue(string.Format("Item{0}", i), kvp, typeof(System.Collections.Generic.KeyValuePair<TKey, TVal>));
                    i++;
                }
            }
        #endregion

        #region IXmlSerializable Members
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            void System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter writer) {
                // An empty prefix mapping stops XmlSerializer adding xsi/xsd namespace
                // declarations to every key and value.
                System.Xml.Serialization.XmlSerializerNamespaces namespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
                namespaces.Add("", "");

                // Only Item elements are written here; the enclosing element is written by the
                // calling serializer.
                foreach(System.Collections.Generic.KeyValuePair<TKey, TVal> kvp in this) {
                    writer.WriteStartElement("Item");

                    writer.WriteStartElement("Key");
                    this.KeySerializer.Serialize(writer, kvp.Key, namespaces);
                    writer.WriteEndElement();

                    writer.WriteStartElement("Value");
                    this.ValueSerializer.Serialize(writer, kvp.Value, namespaces);
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            void System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader reader) {
                // An empty wrapper element means an empty dictionary. It is consumed so the reader
                // ends up after it.
                if(reader.IsEmptyElement) {
                    reader.Read();
                    return;
                }

                // Steps from the wrapper start tag into its content.
                if(!reader.Read()) {
                    throw new System.Xml.XmlException("Error in Deserialization of Dictionary");
                }

                while(reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                    reader.ReadStartElement("Item");

                    reader.ReadStartElement("Key");
                    TKey key = (TKey)this.KeySerializer.Deserialize(reader);
                    reader.ReadEndElement();

                    reader.ReadStartElement("Value");
                    TVal value = (TVal)this.ValueSerializer.Deserialize(reader);
                    reader.ReadEndElement();

                    reader.ReadEndElement();

                    // Add throws on a duplicate key, so a document that repeats a key fails to
                    // load.
                    this.Add(key, value);

                    // Skips whitespace between items so the loop test sees the next Item or the
                    // wrapper end tag.
                    reader.MoveToContent();
                }
                // Consumes the wrapper end tag, leaving the reader past this element as
                // XmlSerializer expects.
                reader.ReadEndElement();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            System.Xml.Schema.XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema() {
                // IXmlSerializable expects null here.
                return (null);
            }
        #endregion

        #region Private properties
            protected System.Xml.Serialization.XmlSerializer ValueSerializer {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    if(this.valueSerializer == null) {
                        this.valueSerializer = new System.Xml.Serialization.XmlSerializer(typeof(TVal));
                    }

                    return (this.valueSerializer);
                }
            }

            private System.Xml.Serialization.XmlSerializer KeySerializer {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    if(this.keySerializer == null) {
                        this.keySerializer = new System.Xml.Serialization.XmlSerializer(typeof(TKey));
                    }

                    return (this.keySerializer);
                }
            }
        #endregion
    }
}
