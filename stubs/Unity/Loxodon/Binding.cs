// Stand-in for Loxodon Framework's binding engine: source paths observed through INotifyPropertyChanged, targets set by reflection, UnityEvents wired to view-model methods.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.Events;

namespace Loxodon.Framework.Binding.Builder
{
	internal enum BindingMode
	{
		Default,
		TwoWay,
		OneWayToSource
	}

	/// <summary>One step of a source path: a field, a property, an indexer or array element, or a final method group.</summary>
	internal sealed class PathStep
	{
		public MemberInfo Member;
		public object[] Index;

		public string Name
		{
			get { return Index != null ? "Item[]" : Member.Name; }
		}

		public object Get(object obj)
		{
			if (Member == null)
			{
				return ((Array)obj).GetValue((int)Index[0]);
			}
			if (Member is FieldInfo field)
			{
				return field.GetValue(obj);
			}
			if (Member is PropertyInfo property)
			{
				return property.GetValue(obj, Index);
			}
			return ((MethodInfo)Member).Invoke(obj, Index);
		}

		public void Set(object obj, object value)
		{
			if (Member is FieldInfo field)
			{
				field.SetValue(obj, Binding.ConvertValue(value, field.FieldType));
			}
			else
			{
				PropertyInfo property = (PropertyInfo)Member;
				property.SetValue(obj, Binding.ConvertValue(value, property.PropertyType), Index);
			}
		}
	}

	internal static class PathParser
	{
		public static MemberInfo ParseMember(LambdaExpression expression)
		{
			return ((MemberExpression)StripConvert(expression.Body)).Member;
		}

		/// <summary>Parses vm => vm.A.B.Value, vm => vm.List[i].Value and vm => vm.A.Method; indexes are evaluated now.</summary>
		public static List<PathStep> ParsePath(LambdaExpression expression)
		{
			List<PathStep> steps = new List<PathStep>();
			Expression body = StripConvert(expression.Body);
			if (body is MethodCallExpression create && create.Method.Name == "CreateDelegate")
			{
				MethodInfo method = null;
				Expression owner = null;
				List<Expression> parts = new List<Expression>(create.Arguments);
				if (create.Object != null)
				{
					parts.Add(create.Object);
				}
				foreach (Expression part in parts)
				{
					if (part is ConstantExpression constant)
					{
						if (constant.Value is MethodInfo info)
						{
							method = info;
						}
					}
					else
					{
						owner = part;
					}
				}
				AddSteps(StripConvert(owner), steps);
				steps.Add(new PathStep { Member = method });
				return steps;
			}
			AddSteps(body, steps);
			return steps;
		}

		private static void AddSteps(Expression expression, List<PathStep> steps)
		{
			expression = StripConvert(expression);
			if (expression is ParameterExpression)
			{
				return;
			}
			if (expression is MemberExpression member)
			{
				AddSteps(member.Expression, steps);
				steps.Add(new PathStep { Member = member.Member });
				return;
			}
			if (expression is BinaryExpression arrayIndex && arrayIndex.NodeType == ExpressionType.ArrayIndex)
			{
				AddSteps(arrayIndex.Left, steps);
				steps.Add(new PathStep { Index = new[] { Evaluate(arrayIndex.Right) } });
				return;
			}
			if (expression is MethodCallExpression call && call.Method.Name == "get_Item")
			{
				AddSteps(call.Object, steps);
				object[] index = new object[call.Arguments.Count];
				for (int i = 0; i < index.Length; i++)
				{
					index[i] = Evaluate(call.Arguments[i]);
				}
				steps.Add(new PathStep { Member = call.Method, Index = index });
				return;
			}
			throw new NotSupportedException("Binding path not supported: " + expression);
		}

		private static object Evaluate(Expression expression)
		{
			return Expression.Lambda(expression).Compile(true).DynamicInvoke();
		}

		private static Expression StripConvert(Expression expression)
		{
			while (expression is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
			{
				expression = unary.Operand;
			}
			return expression;
		}
	}

	/// <summary>The bindings made for one view; a new binding set for the view drops the old ones.</summary>
	internal sealed class BindingContext
	{
		private static readonly ConditionalWeakTable<object, BindingContext> contexts = new ConditionalWeakTable<object, BindingContext>();

		public readonly List<Binding> Bindings = new List<Binding>();

		public static BindingContext Get(object owner)
		{
			return contexts.GetValue(owner, o => new BindingContext());
		}

		public static void Reset(object owner)
		{
			BindingContext context = Get(owner);
			foreach (Binding binding in context.Bindings.ToArray())
			{
				binding.Dispose();
			}
		}
	}

	internal sealed class Binding
	{
		private readonly object owner;
		private readonly object target;
		private readonly object source;
		public MemberInfo TargetMember;
		public MemberInfo UpdateTrigger;
		public List<PathStep> SourcePath;
		public BindingMode Mode;

		private readonly List<Action> unsubscribers = new List<Action>();
		private readonly List<Action> removeListeners = new List<Action>();
		private bool updating;
		private bool disposed;

		public Binding(object owner, object target, object source)
		{
			this.owner = owner;
			this.target = target;
			this.source = source;
		}

		public void Build()
		{
			BindingContext.Get(owner).Bindings.Add(this);
			if (IsUnityEvent(MemberType(TargetMember)))
			{
				// A UnityEvent target calls the view model's method or delegate, read when the event fires.
				AddListener(GetTargetEvent(TargetMember), Invoke);
				return;
			}
			if (Mode == BindingMode.OneWayToSource)
			{
				UpdateSource();
			}
			else
			{
				Subscribe();
				UpdateTarget();
			}
			if (UpdateTrigger != null)
			{
				AddListener(GetTargetEvent(UpdateTrigger), args => UpdateSource());
			}
		}

		public void Dispose()
		{
			if (disposed)
			{
				return;
			}
			disposed = true;
			Unsubscribe();
			foreach (Action remove in removeListeners)
			{
				remove();
			}
			removeListeners.Clear();
			BindingContext.Get(owner).Bindings.Remove(this);
		}

		/// <summary>
		/// This stub drops a binding only when it next reacts after its view or target is
		/// destroyed, while Loxodon disposes a view's binding context when the view's GameObject is
		/// destroyed.
		/// </summary>
		private bool ViewDestroyed()
		{
			if ((owner is UnityEngine.Object view && view == null) || (target is UnityEngine.Object targetObject && targetObject == null))
			{
				Dispose();
				return true;
			}
			return false;
		}

		/// <summary>Follows the path from the view model; false when an object on the way is null.</summary>
		private bool Resolve(int stepCount, out object value)
		{
			value = source;
			for (int i = 0; i < stepCount; i++)
			{
				if (value == null)
				{
					return false;
				}
				value = SourcePath[i].Get(value);
			}
			return true;
		}

		private void Subscribe()
		{
			object current = source;
			for (int i = 0; i < SourcePath.Count && current != null; i++)
			{
				if (current is INotifyPropertyChanged notifier)
				{
					string name = SourcePath[i].Name;
					PropertyChangedEventHandler handler = (sender, e) =>
					{
						if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
						{
							OnSourceChanged();
						}
					};
					notifier.PropertyChanged += handler;
					unsubscribers.Add(() => notifier.PropertyChanged -= handler);
				}
				current = SourcePath[i].Get(current);
			}
		}

		private void Unsubscribe()
		{
			foreach (Action unsubscribe in unsubscribers)
			{
				unsubscribe();
			}
			unsubscribers.Clear();
		}

		private void OnSourceChanged()
		{
			if (disposed || ViewDestroyed())
			{
				return;
			}
			Unsubscribe();
			Subscribe();
			if (!updating)
			{
				UpdateTarget();
			}
		}

		private void UpdateTarget()
		{
			if (!Resolve(SourcePath.Count, out object value))
			{
				return;
			}
			updating = true;
			try
			{
				SetTargetValue(value);
			}
			finally
			{
				updating = false;
			}
		}

		private void UpdateSource()
		{
			if (updating || disposed || ViewDestroyed())
			{
				return;
			}
			if (!Resolve(SourcePath.Count - 1, out object holder) || holder == null)
			{
				return;
			}
			updating = true;
			try
			{
				SourcePath[SourcePath.Count - 1].Set(holder, GetTargetValue());
			}
			catch (FormatException e)
			{
				Debug.Log("Binding: " + e.Message);
			}
			finally
			{
				updating = false;
			}
		}

		private void Invoke(object[] args)
		{
			if (disposed || ViewDestroyed())
			{
				return;
			}
			PathStep last = SourcePath[SourcePath.Count - 1];
			if (!Resolve(SourcePath.Count - 1, out object holder) || holder == null)
			{
				return;
			}
			try
			{
				if (last.Member is MethodInfo method && last.Index == null)
				{
					method.Invoke(holder, Arguments(method, args));
				}
				else if (last.Get(holder) is Delegate callback)
				{
					callback.DynamicInvoke(Arguments(callback.Method, args));
				}
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		private static object[] Arguments(MethodInfo method, object[] args)
		{
			ParameterInfo[] parameters = method.GetParameters();
			object[] result = new object[parameters.Length];
			for (int i = 0; i < parameters.Length && i < args.Length; i++)
			{
				result[i] = ConvertValue(args[i], parameters[i].ParameterType);
			}
			return result;
		}

		private void SetTargetValue(object value)
		{
			if (target is GameObject go && TargetMember.Name == "activeSelf")
			{
				go.SetActive((bool)ConvertValue(value, typeof(bool)));
			}
			else if (TargetMember is PropertyInfo property)
			{
				property.SetValue(target, ConvertValue(value, property.PropertyType));
			}
			else
			{
				FieldInfo field = (FieldInfo)TargetMember;
				field.SetValue(target, ConvertValue(value, field.FieldType));
			}
		}

		private object GetTargetValue()
		{
			if (TargetMember is PropertyInfo property)
			{
				return property.GetValue(target);
			}
			return ((FieldInfo)TargetMember).GetValue(target);
		}

		/// <summary>The UnityEvent held by a target member; a missing serialized event is created, as Unity's loader does.</summary>
		private object GetTargetEvent(MemberInfo member)
		{
			if (member is PropertyInfo property)
			{
				return property.GetValue(target);
			}
			FieldInfo field = (FieldInfo)member;
			object unityEvent = field.GetValue(target);
			if (unityEvent == null)
			{
				unityEvent = Activator.CreateInstance(field.FieldType);
				field.SetValue(target, unityEvent);
			}
			return unityEvent;
		}

		private static Type MemberType(MemberInfo member)
		{
			return member is PropertyInfo property ? property.PropertyType : ((FieldInfo)member).FieldType;
		}

		private static bool IsUnityEvent(Type type)
		{
			for (; type != null; type = type.BaseType)
			{
				if (type == typeof(UnityEvent) || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(UnityEvent<>)))
				{
					return true;
				}
			}
			return false;
		}

		private void AddListener(object unityEvent, Action<object[]> handler)
		{
			if (unityEvent is UnityEvent plain)
			{
				UnityAction action = () => handler(new object[0]);
				plain.AddListener(action);
				removeListeners.Add(() => plain.RemoveListener(action));
				return;
			}
			for (Type type = unityEvent.GetType(); type != null; type = type.BaseType)
			{
				if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(UnityEvent<>))
				{
					MethodInfo add = typeof(Binding).GetMethod(nameof(AddListener1), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(type.GetGenericArguments());
					removeListeners.Add((Action)add.Invoke(null, new object[] { unityEvent, handler }));
					return;
				}
			}
		}

		private static Action AddListener1<T>(UnityEvent<T> unityEvent, Action<object[]> handler)
		{
			UnityAction<T> action = arg => handler(new object[] { arg });
			unityEvent.AddListener(action);
			return () => unityEvent.RemoveListener(action);
		}

		/// <summary>Converts between numbers, bool and string, and through implicit operators (Vector3 to Vector2 ...).</summary>
		public static object ConvertValue(object value, Type type)
		{
			if (value == null)
			{
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
			if (type.IsInstanceOfType(value))
			{
				return value;
			}
			if (type == typeof(string))
			{
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			foreach (Type owner in new[] { value.GetType(), type })
			{
				foreach (MethodInfo method in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
				{
					if (method.Name == "op_Implicit" && method.ReturnType == type && method.GetParameters()[0].ParameterType == value.GetType())
					{
						return method.Invoke(null, new[] { value });
					}
				}
			}
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
