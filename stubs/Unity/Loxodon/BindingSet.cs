// Stand-in for Loxodon Framework's data binding builder: CreateBindingSet, Bind, For, To, TwoWay, OneWayToSource, Build.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Loxodon.Framework.Binding.Builder
{
	public class BindingSet<TTarget, TSource> where TTarget : class
	{
		private readonly TTarget owner;
		private readonly TSource source;
		private readonly List<IBindingBuilder> builders = new List<IBindingBuilder>();

		public BindingSet(TTarget owner, TSource source)
		{
			this.owner = owner;
			this.source = source;
			// Here a new set disposes the view's earlier bindings, and each binding keeps its own
			// source; in Loxodon the view's binding context keeps them, and setting its data
			// context rebinds them.
			BindingContext.Reset(owner);
		}

		public BindingBuilder<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget target) where TChildTarget : class
		{
			BindingBuilder<TChildTarget, TSource> builder = new BindingBuilder<TChildTarget, TSource>(owner, target, source);
			builders.Add(builder);
			return builder;
		}

		public void Build()
		{
			foreach (IBindingBuilder builder in builders)
			{
				builder.Build();
			}
			builders.Clear();
		}
	}

	internal interface IBindingBuilder
	{
		void Build();
	}

	public class BindingBuilder<TTarget, TSource> : IBindingBuilder where TTarget : class
	{
		private readonly Binding binding;

		internal BindingBuilder(object owner, TTarget target, TSource source)
		{
			binding = new Binding(owner, target, source);
		}

		public BindingBuilder<TTarget, TSource> For<TResult>(Expression<Func<TTarget, TResult>> memberExpression)
		{
			binding.TargetMember = PathParser.ParseMember(memberExpression);
			return this;
		}

		public BindingBuilder<TTarget, TSource> For<TResult, TEvent>(Expression<Func<TTarget, TResult>> memberExpression, Expression<Func<TTarget, TEvent>> updateTrigger)
		{
			binding.TargetMember = PathParser.ParseMember(memberExpression);
			binding.UpdateTrigger = PathParser.ParseMember(updateTrigger);
			return this;
		}

		public BindingBuilder<TTarget, TSource> To<TResult>(Expression<Func<TSource, TResult>> path)
		{
			binding.SourcePath = PathParser.ParsePath(path);
			return this;
		}

		public BindingBuilder<TTarget, TSource> To(Expression<Func<TSource, Action>> path)
		{
			binding.SourcePath = PathParser.ParsePath(path);
			return this;
		}

		/// <summary>A method group such as vm.Tog.OnTog, bound to a UnityEvent&lt;bool&gt; (Toggle.onValueChanged).</summary>
		public BindingBuilder<TTarget, TSource> To(Expression<Func<TSource, Action<bool>>> path)
		{
			binding.SourcePath = PathParser.ParsePath(path);
			return this;
		}

		public BindingBuilder<TTarget, TSource> To<TParameter>(Expression<Func<TSource, Action<TParameter>>> path)
		{
			binding.SourcePath = PathParser.ParsePath(path);
			return this;
		}

		public BindingBuilder<TTarget, TSource> TwoWay()
		{
			binding.Mode = BindingMode.TwoWay;
			return this;
		}

		public BindingBuilder<TTarget, TSource> OneWayToSource()
		{
			binding.Mode = BindingMode.OneWayToSource;
			return this;
		}

		void IBindingBuilder.Build()
		{
			binding.Build();
		}
	}
}

/// <summary>Global name of the binding set, so files that import only Loxodon.Framework.Binding find it.</summary>
public class BindingSet<TTarget, TSource> : Loxodon.Framework.Binding.Builder.BindingSet<TTarget, TSource> where TTarget : class
{
	public BindingSet(TTarget owner, TSource source) : base(owner, source)
	{
	}
}

public static class BindingSetExtensions
{
	/// <summary>Starts the bindings of a view to a view model; bindings made earlier for the same view are dropped.</summary>
	public static BindingSet<TTarget, TSource> CreateBindingSet<TTarget, TSource>(this TTarget target, TSource dataContext) where TTarget : class
	{
		return new BindingSet<TTarget, TSource>(target, dataContext);
	}
}
