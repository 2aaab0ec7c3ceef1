// Stand-in for the Unity engine's GameObject: holds components, fills their serialized fields as
// the engine's serializer does for a fresh prefab, and delivers the host's messages (Start,
// Update, OnGUI, OnDestroy) to them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private const int MAX_DEPTH = 8;
        private List<MonoBehaviour> mComponents = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : MonoBehaviour
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Unlike Unity, which runs Awake as a component is added, this stub only constructs the
        /// component, copies the object's name and fills its serialized fields.
        /// </summary>
        public MonoBehaviour AddComponent(Type type)
        {
            MonoBehaviour component = (MonoBehaviour)Activator.CreateInstance(type);
            component.name = name;
            Fill(component, 0);
            mComponents.Add(component);
            return component;
        }

        /// <summary>
        /// A message that no component answers does nothing here, whereas Unity's SendMessage by
        /// default logs an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour component in mComponents.ToArray())
            {
                for (Type type = component.GetType(); type != null; type = type.BaseType)
                {
                    MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public |
                        BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (method != null)
                    {
                        method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                        break;
                    }
                }
            }
        }

        private static bool IsSerializedClass(Type type)
        {
            return type.IsClass && !type.IsAbstract && (type.Attributes & TypeAttributes.Serializable) != 0
                && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type);
        }

        private static void Fill(object target, int depth)
        {
            if (depth > MAX_DEPTH)
            {
                return;
            }
            for (Type type = target.GetType(); type != null && type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsNotSerialized || !(field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
                    {
                        continue;
                    }
                    Type fieldType = field.FieldType;
                    object value = field.GetValue(target);
                    if (fieldType == typeof(string))
                    {
                        if (value == null)
                        {
                            field.SetValue(target, string.Empty);
                        }
                    }
                    else if (fieldType.IsArray)
                    {
                        if (value == null)
                        {
                            field.SetValue(target, Array.CreateInstance(fieldType.GetElementType(), 0));
                        }
                    }
                    else if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        if (value == null)
                        {
                            field.SetValue(target, Activator.CreateInstance(fieldType));
                        }
                    }
                    else if (IsSerializedClass(fieldType))
                    {
                        if (value == null)
                        {
                            value = fieldType.GetConstructor(Type.EmptyTypes) != null
                                ? Activator.CreateInstance(fieldType)
                                : RuntimeHelpers.GetUninitializedObject(fieldType);
                            field.SetValue(target, value);
                        }
                        Fill(value, depth + 1);
                    }
                }
            }
        }
    }
}
