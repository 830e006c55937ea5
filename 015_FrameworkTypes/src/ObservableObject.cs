using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Framework.Types
{
    /// <summary>
    /// This is the base class for all our model. It provides support for property changed notification.
    /// </summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is overridable. propName is passed through without checking that such a property
        /// exists.
        /// </summary>
        protected virtual void OnPropertyChanged(string propName)
        {
            // The delegate is copied first, so a handler unsubscribed on another thread between
            // the check and the call cannot leave it null.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propName));
            }
        }

        /// <summary>
        /// Property set and get methods should use this method to store the value of the property.
        /// </summary>
        /// <typeparam name="T">Type of the property.</typeparam>
        /// <param name="field">Reference of the variable that represent the property.</param>
        /// <param name="value">New value to be set.</param>
        /// <param name="propName">Property Name that has changed.</param>
        /// <returns>Returns True if the property was set.</returns>
        protected bool SetProperty<T>(ref T field, T value, string propName)
        {
            // An empty name also throws ArgumentNullException. WPF would read an empty name as all
            // properties changed.
            if (string.IsNullOrEmpty(propName))
            {
                throw new ArgumentNullException("propName");
            }

            // Equal values raise nothing and return false. EqualityComparer<T>.Default compares
            // references for classes that do not override Equals.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                // The field is assigned before notification, so handlers that read the property
                // see the new value.
                field = value;
                this.OnPropertyChanged(propName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Property set and get methods should use this method to store the value of the property.
        /// </summary>
        /// <typeparam name="T">Type of the property.</typeparam>
        /// <param name="field">Reference of the variable that represent the property.</param>
        /// <param name="value">New value to be set.</param>
        /// <param name="expression">Property expression that has changed.</param>
        /// <returns>Returns True if the property was set.</returns>
        protected bool SetProperty<T>(ref T field, T value, Expression<Func<T>> expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                var lambda = (LambdaExpression)expression;
                MemberExpression memberExpression;
                // A Convert node wraps the member when T differs from the property type, for
                // example () => Count as Expression<Func<object>> over an int.
                if (lambda.Body is UnaryExpression)
                {
                    var unaryExpression = (UnaryExpression)lambda.Body;
                    memberExpression = (MemberExpression)unaryExpression.Operand;
                }
                else
                {
                    // Any body that is not a member access, such as a method call, throws
                    // InvalidCastException here.
                    memberExpression = (MemberExpression)lambda.Body;
                }
                // Only the member name is used, so () => other.Name notifies "Name" on this
                // object.
                OnPropertyChanged(memberExpression.Member.Name);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the property. Useful in cases, where the data is stored in the model, and is just accessed by the properties. Use it to update the properties in such scenarios.
        /// </summary>
        /// <typeparam name="T">Type of the property.</typeparam>
        /// <param name="expression">Property expression that has changed.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when expression is null.</exception>        
        /// <remarks>
        /// This method also takes care of updating the UI, when any data updated without using the properties.
        /// </remarks>
        protected void UpdateProperty<T>(Expression<Func<T>> expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            var lambda = (LambdaExpression)expression;
            MemberExpression memberExpression;
            if (lambda.Body is UnaryExpression)
            {
                var unaryExpression = (UnaryExpression)lambda.Body;
                memberExpression = (MemberExpression)unaryExpression.Operand;
            }
            else
            {
                memberExpression = (MemberExpression)lambda.Body;
            }
            OnPropertyChanged(memberExpression.Member.Name);

        }

        /// <summary>
        /// Updates the properties. Useful in cases, where the data is stored in the model, and is just accessed by the properties. Use it to update the properties in such scenarios. This method can take in more than one property expression.
        /// </summary>
        /// <typeparam name="T">Type of the property.</typeparam>
        /// <param name="expressions">Property expressions that has changed.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when expression is null.</exception>        
        /// <remarks>
        /// This method also takes care of updating the UI, when any data updated without using the properties.
        /// </remarks>
        protected void UpdateProperties<T>(params Expression<Func<T>>[] expressions)
        {
            if (expressions == null)
            {
                throw new ArgumentNullException("expressions");
            }

            // All expressions share one T, so mixed property types need T of object, which adds
            // the Convert node handled below.
            foreach (LambdaExpression lambdaExpr in expressions)
            {
                MemberExpression memberExpression;
                if (lambdaExpr.Body is UnaryExpression)
                {
                    var unaryExpression = (UnaryExpression)lambdaExpr.Body;
                    memberExpression = (MemberExpression)unaryExpression.Operand;
                }
                else
                {
                    memberExpression = (MemberExpression)lambdaExpr.Body;
                }
                // There is one notification per expression, in argument order, and an empty array
                // raises nothing.
                OnPropertyChanged(memberExpression.Member.Name);
            }
        }
    }
}
