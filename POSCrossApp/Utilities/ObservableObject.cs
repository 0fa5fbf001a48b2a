using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace POSCrossApp.Utilities
{
    /// <summary>
    /// Class ObservableObject.
    /// </summary>
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanging" />
    public abstract class ObservableObject : INotifyPropertyChanged, INotifyPropertyChanging
    {

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs when a property value is changing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Throws ArgumentException if the name is not a property of this type or its bases. A
            // null or empty name passes and, by INotifyPropertyChanged convention, means all
            // properties changed.
            VerifyPropertyName(propertyName);

            // Copying the handler first means a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            var handler = PropertyChanged;

            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyExpression">The property expression.</param>
        public virtual void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            var handler = PropertyChanged;
            // This overload skips VerifyPropertyName. GetPropertyName only proves the expression
            // names a property, which may belong to another object.
            var propertyName = GetPropertyName(propertyExpression);
            if (!string.IsNullOrEmpty(propertyName))
            {
                handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises the property changing.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public virtual void RaisePropertyChanging([CallerMemberName] string propertyName = null)
        {
            // Same name check as RaisePropertyChanged. An unknown name throws before any handler
            // runs.
            VerifyPropertyName(propertyName);

            var handler = PropertyChanging;

            handler?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the property changing.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyExpression">The property expression.</param>
        public virtual void RaisePropertyChanging<T>(Expression<Func<T>> propertyExpression)
        {
            var handler = PropertyChanging;
            var propertyName = GetPropertyName(propertyExpression);
            if (!string.IsNullOrEmpty(propertyName))
            {
                handler?.Invoke(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Verifies the name of the property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <exception cref="System.ArgumentException">Property not found;propertyName</exception>
        public void VerifyPropertyName(string propertyName)
        {
            var myType = GetType();
            var info = myType.GetTypeInfo();

            // Null or empty names are accepted without any lookup.
            if (!string.IsNullOrEmpty(propertyName))
            {
                // GetDeclaredProperty sees only members declared on this exact type, so inherited
                // properties are searched in the base chain below.
                var declaredProperty = info.GetDeclaredProperty(propertyName);

                if (declaredProperty == null)
                {
                    var found = false;

                    // Walks the bases up to, but not including, object. Every class derives from
                    // object, so the loop ends.
                    while (info.BaseType != typeof(object))
                    {
                        var bt = info.BaseType;
                        info = bt.GetTypeInfo();

                        if (info.GetDeclaredProperty(propertyName) != null)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        throw new ArgumentException("Property not found", propertyName);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the property changed event handler.
        /// </summary>
        /// <value>The property changed event handler.</value>
        protected PropertyChangedEventHandler PropertyChangedEventHandler => PropertyChanged;

        /// <summary>
        /// Gets the property changing event handler.
        /// </summary>
        /// <value>The property changing event handler.</value>
        protected PropertyChangingEventHandler PropertyChangingEventHandler => PropertyChanging;

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyExpression">The property expression.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="ArgumentNullException">propertyExpression</exception>
        /// <exception cref="ArgumentException">Invalid argument</exception>
        /// <exception cref="ArgumentException">Argument is not a property</exception>
        protected static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException(nameof(propertyExpression));
            }

            // Only member-access bodies such as () => Name pass. A body that converts the value,
            // such as boxing to object, is not a MemberExpression and is rejected.
            if (!(propertyExpression.Body is MemberExpression body))
            {
                throw new ArgumentException("Invalid argument", nameof(propertyExpression));
            }

            // Fields are rejected; only properties are allowed.
            if (!(body.Member is PropertyInfo property))
            {
                throw new ArgumentException("Argument is not a property", nameof(propertyExpression));
            }

            return property.Name;
        }

        /// <summary>
        /// Sets the specified property expression.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyExpression">The property expression.</param>
        /// <param name="field">The field.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns><c>true</c> if the value changed, <c>false</c> otherwise.</returns>
        protected bool Set<T>(Expression<Func<T>> propertyExpression, ref T field, T newValue)
        {
            // Equal values return false and raise no events. The default comparer uses
            // IEquatable<T> or the type's Equals override.
            if (EqualityComparer<T>.Default.Equals(field, newValue))
            {
                return false;
            }

            // Changing fires before the assignment and Changed after, so handlers see the old
            // value and then the new one.
            RaisePropertyChanging(propertyExpression);
            field = newValue;
            RaisePropertyChanged(propertyExpression);

            return true;
        }

        /// <summary>
        /// Sets the specified property name.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="field">The field.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns><c>true</c> if the value changed, <c>false</c> otherwise.</returns>
        protected bool Set<T>(string propertyName, ref T field, T newValue)
        {
            // With no name, nothing is assigned and no event is raised, even if the value differs.
            if (string.IsNullOrEmpty(propertyName))
            {
                return false;
            }

            if (EqualityComparer<T>.Default.Equals(field, newValue))
            {
                return false;
            }

            // Goes through the verifying raise methods, so an unknown name throws
            // ArgumentException before the field is assigned.
            RaisePropertyChanging(propertyName);
            field = newValue;
            RaisePropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Sets the specified field.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="field">The field.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns><c>true</c> if the value changed, <c>false</c> otherwise.</returns>
        protected bool Set<T>(ref T field, T newValue, [CallerMemberName] string propertyName = null)
        {
            // CallerMemberName supplies the calling property's name when none is passed.
            return Set(propertyName, ref field, newValue);
        }
    }
}
